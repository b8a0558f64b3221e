/*
 * Holds battle values shared across the code; the two clip name strings must match the names
 * AnimationClipMaker passes to AddClip.
 */
using UnityEngine;

public class BattleConstants
{
	public static int KnockBackBuffID = 10004;
	public static int StunBuffID = 10005;

	public static readonly Vector3 PositionForHUDArm = new Vector3(-1.631f, -1.468f, -0.1f);
	public static readonly Vector3 EulerForHUDArm = new Vector3(0.0f, 90.0f, 0.0f);

	public const string CriticalDamageClipName = "UIHitCriticalDamage";
	public const string DamageClipName = "UIHitDamage";

	public const string Bow_Dummy = "Dummy_Bow";
	public const string HUD_Arrow_Hand_Dummy = "Dummy_Arrow";
}
