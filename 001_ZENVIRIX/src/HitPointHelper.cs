/// <summary>
/// What a hit point means: a miss, a mount hit, a breakable part, a PvP weak point, and the kind of
/// hit (HitType) it causes.
/// </summary>
public static class HitPointHelper
{
	/// <summary>
	/// The four miss points, and None: the aim's result when its ray hit no collider (AimUtil.Aim).
	/// </summary>
	public static bool IsMissed(this HitPoint hitPoint)
	{
		return hitPoint == HitPoint.None || (hitPoint >= HitPoint.MissTopLeft && hitPoint <= HitPoint.MissBottomRight);
	}

	public static bool IsVehicleHit(this HitPoint hitPoint)
	{
		return hitPoint == HitPoint.HorseHead || hitPoint == HitPoint.HorseBody;
	}

	public static bool IsDestroyParts(this HitPoint hitPoint)
	{
		return hitPoint >= HitPoint.DestroyParts1 && hitPoint <= HitPoint.DestroyParts5;
	}

	public static bool IsPvpWeak(this HitPoint hitPoint)
	{
		return hitPoint == HitPoint.PvpWeak;
	}

	/// <summary>
	/// A head hit knocks the rider and a mount's head hit knocks the mount; weak points, skill
	/// cancel points, parts and items have their own kinds; a miss or no hit is None; any other
	/// hit is a plain Hit.
	/// </summary>
	public static HitType ToHitType(this HitPoint hitPoint)
	{
		if (hitPoint == HitPoint.None || IsMissed(hitPoint))
			return HitType.None;
		if (IsDestroyParts(hitPoint))
			return HitType.DestroyParts;

		switch (hitPoint)
		{
			case HitPoint.Head:
				return HitType.Knock;
			case HitPoint.HorseHead:
				return HitType.HorseKnock;
			case HitPoint.SkillCancelPoint:
				return HitType.SkillCancel;
			case HitPoint.WeakPoint:
				return HitType.Weak;
			case HitPoint.PvpWeak:
				return HitType.PvpWeak;
			case HitPoint.HitItem:
				return HitType.HitItem;
			default:
				return HitType.Hit;
		}
	}
}
