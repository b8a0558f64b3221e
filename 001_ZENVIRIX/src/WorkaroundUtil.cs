/*
 * Gathers effect asset names, second-finger touch checks, effect suffixes by player type, the
 * default skill id and a range check on skills.
 */
using UnityEngine;

public static class WorkaroundUtil
{
    public const string HeadshotEffect = "FX_Headshot";
    public const string HudShotEffect = "FX_Normal_Shoot";
    public const string FullZoomOutEffect = "FX_ZoomCompleted";
    public const string FullZoomCenterEffect = "FX_fullzoom";
    public const string RemoteShieldBreakEffect = "FX_Hit_Shield";
    public const string RemoteStunEffect = "FX_Hit_Stun";
    public const string RemoteSpurEffect = "FX_Sprint";
    public const string HudSpurEffect = "FX_HUD_Sprint";
    public const string PvpWeakPointEffect = "FX_weakpvp";
    public const string PvpWeakPointHitEffect = "FX_PvpWeakHit";
    public const string PvpPartsDestroyEffect = "FX_PvpPartsDestroy";
    public const string DissolveEffect = "FX_Dissolve";
    public const string SummonHumanEnemyEffect = "FX_divide";
    public const string BossLightningEffect = "FX_Hit_Lightning";
    public const string BossLightningHudEffect = "FX_HUD_Hit_Lightning";
    public const string NogroggyActive = "FX_HUD_nogroggy_active";
    public const string NogroggyShot = "FX_HUD_nogroggy_shot";
    public const string EnemyNogroggyShot = "FX_nogroggy_shot";
    /// <summary>
    /// Unlike the names above, this is a static field rather than a constant, so its value can be
    /// reassigned at run time.
    /// </summary>
    public static string HudDangerEffect = "FX_HUD_Danger";

    /// <summary>
    /// Picks "FX_RunSlow" for forward motion and "FX_RunSlowInv" otherwise.
    /// </summary>
    public static string GetVehicleAccelerationEffectName(bool forward)
    {
        return forward ? "FX_RunSlow" : "FX_RunSlowInv";
    }

    /// <summary>
    /// True when there are at least two touches and the second one started this frame.
    /// </summary>
    public static bool IsRemoteTouchBegan()
    {
        return (Input.touchCount > 1) ? (Input.GetTouch(1).phase == TouchPhase.Began) : false;
    }

    /// <summary>
    /// True when there are at least two touches and either the first or the second ended this
    /// frame. With a single touch it is false, even if that touch ended.
    /// </summary>
    public static bool IsRemoteTouchEnded()
    {
        return (Input.touchCount > 1) ? ((Input.GetTouch(0).phase == TouchPhase.Ended) ||
            (Input.GetTouch(1).phase == TouchPhase.Ended)) : false;
    }

    /// <summary>
    /// Players and MONSTER_A share the "_A" suffix, and any type not listed gets an empty string.
    /// </summary>
    public static string GetEffectPostfix(TheBasePlayer.PlayerType playerType)
    {
        switch (playerType)
        {
            case TheBasePlayer.PlayerType.PLAYER:
                return "_A";
            case TheBasePlayer.PlayerType.MONSTER_A:
                return "_A";
            case TheBasePlayer.PlayerType.MONSTER_B:
                return "_B";
            case TheBasePlayer.PlayerType.MONSTER_C:
                return "_C";
            case TheBasePlayer.PlayerType.MONSTER_D:
                return "_D";
            default:
                return string.Empty;
        }
    }

    public static int GetDefaultSkillId()
    {
        return 20002;
    }

    /// <summary>
    /// Looks the skill up in l_Skill and throws Hwal2ClientException if it is missing. Close-range
    /// skills return false and every other range type returns true.
    /// </summary>
    public static bool IsAttackingSkill(int skillId)
	{
        l_Skill skill = l_Skill.List.Find(
            x => { return x.Id == skillId; });

        if ( skill == null )
        {
            throw new Hwal2ClientException(string.Format("Exception: No skill Id : id={0}", skillId));
        }

		if (skill.RangeType == RangeType.Close)
			return false;
        else
            return true;
	}
}
