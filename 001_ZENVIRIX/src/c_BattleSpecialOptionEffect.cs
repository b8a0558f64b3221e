/*
 * Holds one special option effect copied from an effect row: its function, timing in ms, value,
 * invoke count and overlap settings.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattleSpecialOptionEffect
{
    #region Public variables

    public int EffectID;
    public SpOptEffectFunc EffectFunc;
    public int TimeMS;
    public int CycleMS;
    public int Value;
    public int ValueType;
    public int Increasing;
    public int InvokeCount;
    public int OverlapOption;
    public int MaxOverlapCount;

    #endregion
}
