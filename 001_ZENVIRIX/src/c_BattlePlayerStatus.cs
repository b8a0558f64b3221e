/*
 * Holds a player's live battle status: health, shield and death flag, aiming and vehicle values,
 * effect flags and per-skill usage counters, plus a snapshot hash step.
 */
#region

using System;

#endregion

[System.Serializable]
public class c_BattlePlayerStatus
{
    #region Public variables

    public long playerId;
    public bool disableCrosshairsColor;
    public bool enableShakeCamera;
    public bool enableIllusion;
    public bool isDead;
    public int shield;
    public int health;

    public float gyroSensMinZoomX;
    public float gyroSensMinZoomY;
    public float gyroSensMaxZoomX;
    public float gyroSensMaxZoomY;
    public float aimAccelerationX;
    public float aimAccelerationY;

    public float acceleration;
    public float directionSwitch;
    public float speed;
    public float freezeDuration;
    public float vehiclePatternId;

    public bool spurMode;

    public bool mirrorCloneMode;
    public float shakeCameraPowerPer;
    public float illusionPercent;
    public float spurSpeedMultiplierMs;
    public float wpnDamageIncPercent;
    public float wpnDamageDecPercent;

    #region DataLog Column

    public int nogroggyCount;
    public int skillUseCountFire;
    public int skillUseCountIce;
    public int skillUseCountPoison;
    public int skillUseCountLightning;
    public int skillUseCountDumpling;
    public int skillUseCountRiceBall;
    public int skillUseCountSpur;
    public int skillUseCountDecoyDoll;

    #endregion DataLog Column

    public int pullingSpOptPercent;

    #endregion

    #region Constructors

    public c_BattlePlayerStatus()
    {
    }

    /// <summary>
    /// Starts at the monster's full MaxHP with no shield; all other fields keep their defaults.
    /// </summary>
    public c_BattlePlayerStatus(l_Monster monster)
    {
        shield = 0;
        health = monster.MaxHP;
    }

    #endregion
    /// <summary>
    /// Folds only acceleration and vehiclePatternId into hv, using an XOR of their float hash
    /// codes, then swaps the 16-bit halves; for example, 0x12345678 becomes 0x56781234. Because of
    /// the swap, chaining several snapHash calls gives a result that depends on their order.
    /// </summary>
    public void snapHash(ref uint hv)
    {
        hv = hv ^ (uint)this.acceleration.GetHashCode();
        hv = hv ^ (uint)this.vehiclePatternId.GetHashCode();
        hv = ((hv << 16) & 0xFFFF0000) | ((hv >> 16) & 0x0000FFFF);
    }
}
