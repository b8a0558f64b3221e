/*
 * Builds a player's special option from table rows: one condition row is copied into Condition and
 * up to three effect rows into Effect, and AccrueCount is reset to 0. Function names, which the
 * tables store as text, are parsed into the SpOptConditionFunc and SpOptEffectFunc enums.
 */
#region

using System.Collections.Generic;

#endregion

[System.Serializable]
public class c_BattlePlayerSpecialOption
{
    #region Public variables

    public int SpecialID;
    public long PlayerID;
    public c_BattleSpecialOptionCondition Condition;
    public List<c_BattleSpecialOptionEffect> Effect;
    public int AccrueCount;

    #endregion
    public c_BattlePlayerSpecialOption()
    {
    }

    public c_BattlePlayerSpecialOption(long playerID, l_SpecialOption specialOptionTable)
    {
        Effect = new List<c_BattleSpecialOptionEffect>();
        Condition = new c_BattleSpecialOptionCondition();

        // Condition and Effect are created before this check, so a null table still leaves both
        // non-null but empty, with SpecialID and PlayerID at 0.
        if (specialOptionTable == null)
        {
            return;
        }

        SpecialID = specialOptionTable.Id;
        PlayerID = playerID;
        // The condition row must exist; a missing row gives null, and the reads below then throw.
        l_SpecialOptionCondition specialConditionTable = l_SpecialOptionCondition.List.Find(r => r.Id == specialOptionTable.ConditionID);
        // Rows with Id 0 are excluded, so a zero EffectID slot adds nothing. Effects come out in
        // the table's row order, not in EffectID1 to 3 order, and an id repeated across slots
        // yields its row only once.
        List<l_SpecialOptionEffect> specialEffectList = l_SpecialOptionEffect.List.FindAll(r => 0.Equals(r.Id) == false &&
                                                                                                (r.Id.Equals(specialOptionTable.EffectID1) ||
                                                                                                 r.Id.Equals(specialOptionTable.EffectID2) ||
                                                                                                 r.Id.Equals(specialOptionTable.EffectID3)));

        Condition.ConditionID = specialConditionTable.Id;
        // Enum.Parse throws when the table text is not a member name of the enum.
        Condition.ConditionFunc = (SpOptConditionFunc)System.Enum.Parse(typeof(SpOptConditionFunc), specialConditionTable.Conditionfunction);
        Condition.ConditionFuncValue = specialConditionTable.ConditionfunctionValue;
        Condition.ConditionInvokePercent = specialConditionTable.Percent;
        Condition.MaxCount = specialConditionTable.MaxCount;
        Condition.Target = specialConditionTable.Target;
        Condition.ContinuousOption = specialConditionTable.Continuous;
        Condition.ContinuosCount = specialConditionTable.ContinuosCount;

        for (int i = 0; i < specialEffectList.Count; i++)
        {
            c_BattleSpecialOptionEffect effect = new c_BattleSpecialOptionEffect();
            effect.EffectID = specialEffectList[i].Id;
            effect.EffectFunc = (SpOptEffectFunc)System.Enum.Parse(typeof(SpOptEffectFunc), specialEffectList[i].Function);
            effect.TimeMS = specialEffectList[i].TimeMS;
            effect.CycleMS = specialEffectList[i].CycleMS;
            effect.Value = specialEffectList[i].SpecialValue;
            effect.ValueType = specialEffectList[i].ValueType;
            effect.Increasing = specialEffectList[i].Increasing;
            effect.InvokeCount = specialEffectList[i].Count;
            effect.OverlapOption = specialEffectList[i].Overlap;
            effect.MaxOverlapCount = specialEffectList[i].MaxOverlap;

            Effect.Add(effect);
        }

        AccrueCount = 0;
    }
}
