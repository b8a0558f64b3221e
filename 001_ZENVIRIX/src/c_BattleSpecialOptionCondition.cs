/*
 * Holds a special option's trigger settings copied from its condition row, such as function,
 * invoke percent, max count, target and continuity.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattleSpecialOptionCondition
{
    #region Public variables

    public int ConditionID;
    public SpOptConditionFunc ConditionFunc;
    public int ConditionFuncValue;
    public int ConditionInvokePercent;
    public int MaxCount;
    public int Target;
    public int ContinuousOption;
    public int ContinuosCount;
    #endregion
}
