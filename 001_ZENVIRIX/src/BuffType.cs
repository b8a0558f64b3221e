/// <summary>
/// Codes of l_Buff.BuffType that the battle results leave out of the active buff list: the pet
/// buffs for money and for defeats (the survival result filters the same 3 and 4).
/// </summary>
public enum BuffType
{
	petMoney = 3,
	petDefeats = 4,
}
