/*
 * Tracks per-stat levels for a character and turns them into values from the l_StatOption table.
 * CharacterStatList builds one CharacterStatInfo, keyed by its option, for each StatOption from 1
 * to 24 whose name contains "Per"; callers fetch entries by option or by position. Each
 * CharacterStatInfo adds its passive and equip levels, caps the sum at the table's highest level
 * for that stat, and reads the option value for the resulting level.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterStatInfo
{
    StatOption statType;

    int passiveStatLevel = 0;
    int equipStatLevel = 0;
    int passiveStatValue = 0;
    int equipStatValue = 0;

    public StatOption StatType
    {
        get { return statType; }
        set { statType = value; }
    }


    public int PassiveStatLevel
    {
        get { return passiveStatLevel; }
        set
        {
            passiveStatLevel = value;
        }
    }

    public int EquipStatLevel
    {
        get { return equipStatLevel; }
        set
        {
            equipStatLevel = value;
        }
    }

    /// <summary>
    /// Sum of both levels, capped at Count - 1. Example: passive 3 and equip 4 give 7; with five
    /// table rows for the stat, 5 &lt;= 7, so the level becomes 4. With no rows the level becomes
    /// -1, and GetStatValue then finds nothing and returns 0.
    /// </summary>
    public int StatLevel
    {
        get
        {
            int level = (passiveStatLevel + equipStatLevel);

            // 최대로 세팅해준다.
            List<l_StatOption> temp = l_StatOption.List.FindAll(x => x.StatType == statType);

            if (temp.Count <= level)
            {
                level = temp.Count - 1;
            }

            return level;
        }
    }

    public int StatValue
    {
        get
        {
            return GetStatValue(StatLevel);
        }
    }

    /// <summary>
    /// Same cap as StatLevel, applied to the passive level alone.
    /// </summary>
    public int PassiveStatValue
    {
        get
        {
            int level = passiveStatLevel;


            // 최대로 세팅해준다.
            List<l_StatOption> temp = l_StatOption.List.FindAll(x => x.StatType == statType);

            if (temp.Count <= level)
            {
                level = temp.Count - 1;
            }

            return GetStatValue(level);
        }
    }

    public int EquipStatValue
    {
        get
        {
            int level = equipStatLevel;

            // 최대로 세팅해준다.
            List<l_StatOption> temp = l_StatOption.List.FindAll(x => x.StatType == statType);

            if (temp.Count <= level)
            {
                level = temp.Count - 1;
            }

            return GetStatValue(level);
        }
    }

    /// <summary>
    /// Looks up the row matching both this stat type and the exact level; a level with no row, such
    /// as a negative one, yields 0.
    /// </summary>
    public int GetStatValue(int statLevel)
    {
        int optionValue = 0;

        l_StatOption optionInfo = l_StatOption.List.Find(e => e.StatType == statType && e.StatOptionLevel == statLevel);

        if (optionInfo != null)
        {
            optionValue = optionInfo.OptionValue;
        }

        return optionValue;
    }

    public void Reset()
    {
        passiveStatLevel = 0;
        equipStatLevel = 0;
        passiveStatValue = 0;
        equipStatValue = 0;
    }

}


public class CharacterStatList
{
    private Dictionary<StatOption, CharacterStatInfo> characterStatList = new Dictionary<StatOption, CharacterStatInfo>();

    public CharacterStatList()
    {
        // Casting an integer that has no named StatOption member gives its digits from ToString,
        // so such values never match "Per" and are skipped.
        for (int i = 1; i <= 24; i++)
        {
            StatOption target = (StatOption)i;

            if (target.ToString().Contains("Per") == true)
            {
                CharacterStatInfo data = new CharacterStatInfo();
                data.StatType = (StatOption)i;
                characterStatList.Add((StatOption)i, data);
            }
        }
    }

    /// <summary>
    /// Resets every entry to zero levels.
    /// </summary>
    public void Update(List<vt_PlayerItem> itemStats = null)
    {
        ResetDatas();
    }

    public int GetStatCount()
    {
        return characterStatList.Count;
    }

    public void ResetDatas()
    {
        foreach (var data in characterStatList.Values)
        {
            data.Reset();
        }
    }

    /// <summary>
    /// Indexes the dictionary directly, so an option the constructor did not add throws
    /// KeyNotFoundException.
    /// </summary>
    public CharacterStatInfo GetCharacterStat(StatOption statOption)
    {
        return characterStatList[statOption];
    }

    /// <summary>
    /// Walks the values in the dictionary's enumeration order; an index below 0, or at or beyond
    /// the count, returns null.
    /// </summary>
    public CharacterStatInfo GetStatFromIndex(int index)
    {
        int count = 0;
        CharacterStatInfo data = null;

        foreach (var stat in characterStatList.Values)
        {
            if (index == count)
            {
                data = stat;
                break;
            }

            count++;
        }

        return data;
    }
}
