/// <summary>
/// Reads the public field on the ability whose name matches the stat option, converts it to float,
/// and divides it by that stat's unit value.
/// </summary>
public static class BattleAbilityExtension
{
	public static float GetStatValueNotMultiplied(this c_BattlePlayerAbility self, StatOption statType)
	{
		// The stat option's name must exactly match a public instance field on the ability's
		// runtime type.
		System.Reflection.FieldInfo field = self.GetType().GetField(statType.ToString(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		float originalValue = System.Convert.ToSingle(field.GetValue(self));
		float unitValue = StatOptionHelper.GetUnitValueByStatType(statType);
		float result = originalValue / unitValue;
		
		return result;
	}
}
