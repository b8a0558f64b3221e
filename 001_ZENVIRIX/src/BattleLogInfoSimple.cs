/// <summary>
/// Holds one battle log entry as public fields (ids, shield and health damage, the target's shield
/// and health, hit kind and flags), filled in by copying from a BattleLogInfo.
/// </summary>
public class BattleLogInfoSimple {
	public long SourceId;
	public long TargetId;
	public long SkillId;
	public int ShieldDamage;
	public int HealthDamage;
	public int TargetShield;
	public int TargetHealth;
	public bool IsShieldBreak;
	public HitType HitType;
	public HitPoint HitPoint;
	public bool IsFullShot;
	public bool IsPvpSkillCancel;
	public bool NeedReload;
	public bool IsDead;
	public bool IsNoGroggy;

	/// <summary>
	/// Assigns each of the fifteen fields by name into a new instance, so a field added to this
	/// class or to BattleLogInfo stays at its default here unless it is also assigned below.
	/// </summary>
	public static BattleLogInfoSimple From(BattleLogInfo log) {
		return new BattleLogInfoSimple {
			SourceId = log.SourceId,
			TargetId = log.TargetId,
			SkillId = log.SkillId,
			ShieldDamage = log.ShieldDamage,
			HealthDamage = log.HealthDamage,
			TargetShield = log.TargetShield,
			TargetHealth = log.TargetHealth,
			IsShieldBreak = log.IsShieldBreak,
			HitType = log.HitType,
			HitPoint = log.HitPoint,
			IsFullShot = log.IsFullShot,
			IsPvpSkillCancel = log.IsPvpSkillCancel,
			NeedReload = log.NeedReload,
			IsDead = log.IsDead,
			IsNoGroggy = log.IsNoGroggy
		};
	}
}
