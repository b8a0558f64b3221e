/// <summary>
/// One reported special-option event: the option, its state, the health and shield amounts applied,
/// and the player's status object as it stood when the event was built.
/// </summary>
public class SpecialBuffEventItem
{
    public c_BattleFiredSpecialOption Option;
    public SpOptState State;
    public int HealthDamage;
    public int ShieldDamage;
    public c_BattlePlayerStatus Status;

    public SpecialBuffEventItem()
    {
    }

    public SpecialBuffEventItem(c_BattleFiredSpecialOption option, SpOptState state, int healthDamage, int shieldDamage, c_BattlePlayerStatus status)
    {
        this.Option = option;
        this.State = state;
        this.HealthDamage = healthDamage;
        this.ShieldDamage = shieldDamage;
        this.Status = status;
    }
}
