/*
 * Records one buff triggered by a skill instance, from a source to a target, with its functions,
 * status, timing and tick totals, and the aiming, vehicle, camera, illusion, spur, clone and
 * weapon damage effects it carries.
 */
#region

using System.Collections.Generic;

#endregion
[System.Serializable]
public class c_BattleTriggeredBuff {

    #region Public Fields

    public long skillInstanceId;
    public int buffId;
    public long sourceId;
    public long targetId;
    public List<c_BuffFunction> functionList;
    public SkillStatus status;
    public int buffTime;
    public int buffTick;
    public int buffType;
    public int totalBuffDamage;
    public int totalBuffTickCount;
    public float incCrosshairsSensitivityPercent;
    public float incVehicleSpeedPercent;
    public bool shakeCamera;
    /// <summary>
    /// These effect fields share their names with fields of c_BattlePlayerStatus.
    /// </summary>
    public float shakeCameraPowerPer;
    public bool disableCrosshairsColor;
    public bool enableIllusion;
    public float illusionPercent;
    public bool spurMode;
    public float spurSpeedMultiplierMs;
    public bool mirrorCloneMode;
    public bool isTargetDead;
    public float wpnDamageIncPercent;
    public float wpnDamageDecPercent;

    #endregion Public Fields
}
