/*
 * Holds the battle state of one breakable part tied to a player's skill instance: its hit type and
 * hit point, an added damage percent, and initial and current values for HP, cancel count and
 * status.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattlePlayerParts {

    #region Public Constructors

    public c_BattlePlayerParts()
    {
    }

    #endregion Public Constructors

    #region Public Fields

    public long playerId;
    public int skillId;
    public bool isActive;
    public HitType hitType;
    public HitPoint hitPoint;
    public int partsIndex;
    public int addDamagePercent;
    public int iniPartsHP;
    public int curPartsHP;
    public int iniCancelCount;
    public int curCancelCount;
    public long skillInstanceId;
    public BreakablePartsStatus iniPartsStatus;
    public BreakablePartsStatus curPartsStatus;

    #endregion Public Fields
}
