/*
 * Maps a stat option to the divisor that scales its value, chosen by the UnitType of the matching
 * l_StatType row.
 */
using UnityEngine;
using System.Linq;

public static class StatOptionHelper
{
    /// <summary>
    /// UnitType 1 gives 100000, UnitType 2 gives 1000, and any other type gives 1.
    /// </summary>
    public static float GetUnitValueByStatType(StatOption option)
    {
        l_StatType _statData = l_StatType.List.FirstOrDefault(x => x.StatType == (int)option);

        if (_statData.UnitType == 1)
            return 100000f;
        else if (_statData.UnitType == 2)
            return 1000f;
        else
            return 1f;
    }

    /// <summary>
    /// Display variant: UnitType 1 gives 1000, and every other type gives 1.
    /// </summary>
    public static float GetUnitValueByStatTypeForUI(StatOption option)
    {
        l_StatType _statData = l_StatType.List.FirstOrDefault(x => x.StatType == (int)option);

        if (_statData.UnitType == 1)
            return 1000f;
        else
            return 1f;
    }
}
