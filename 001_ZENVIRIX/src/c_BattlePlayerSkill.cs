/*
 * Describes one skill a player has equipped for battle, built from skill, item or stat option
 * table rows. The stat option constructor is the only one that adds stat bonuses, buff bonuses, a
 * reduced cooldown and a limited use count; the others start with coolTime 0 and no count.
 * skillCount uses -1 when no count applies, and maxSkillCount keeps the starting count so that
 * ResetSkillCount can restore it. PlayerBuff finds the matching buff through a RoomCache and
 * returns null until Container is set.
 */
#region

using System.Collections.Generic;
using System.Linq;

#endregion
[System.Serializable]
public class c_BattlePlayerSkill
{
    #region Public variables

    public long playerId;
    public int skillId;
    public int slotId;
    public int buffId;
    public SkillFunction function;
    public int value;
    public int addedRawValue;
    public int addedRawType;
    public int addedBuffValue;
    public int addedBuffType;
    public int coolTime;
    public int MonToChaHeadDmgIncPercent;
    public int skillCount;
    public bool isArrow;
    public int skillCountForSurvival;
    /// <summary>
    /// Starts at -1 and is assigned only by the stat option constructor and CopySkill, so
    /// ResetSkillCount on a skill built any other way sets skillCount to -1.
    /// </summary>
    public int maxSkillCount = -1;

    /// <summary>
    /// This field is neither serialized nor copied by CopySkill, and PlayerBuff returns null while
    /// it is unset.
    /// </summary>
    [System.NonSerialized]
    private RoomCache container;

    #endregion

    #region Constructors

    public c_BattlePlayerSkill()
    {
        skillCount = -1;
        skillCountForSurvival = -1;
    }

    /// <summary>
    /// playerId stays 0 and coolTime is set to 0; this constructor does not read the table's
    /// CoolTime.
    /// </summary>
    public c_BattlePlayerSkill(l_Skill skillMeta, int slotId)
    {
        this.slotId = slotId;
        skillId = skillMeta.Id;
        function = skillMeta.SkillFunction;
        value = skillMeta.ActionValue;
        buffId = skillMeta.BuffId;
        coolTime = 0;
        MonToChaHeadDmgIncPercent = skillMeta.MonToChaHeadDmgIncPercent;
        skillCount = -1;
        skillCountForSurvival = -1;
        isArrow = (skillMeta.IsArrow == 1) ? true : false;
    }

    // 스킬아이템으로 장착한 경우
    public c_BattlePlayerSkill(int skillId, int slotId, List<vt_StatOption> listvStatOption)
    {
        // List.Find returns null when no row has this id, and the next line then throws, so
        // skillId must exist in l_Skill.List.
        var skillData = l_Skill.List.Find(e => e.Id == skillId);
        this.slotId = slotId;
        this.skillId = skillData.Id;
        function = skillData.SkillFunction;
        value = skillData.ActionValue;
        buffId = skillData.BuffId;
        coolTime = skillData.CoolTime;
        isArrow = (skillData.IsArrow == 1) ? true : false;
        // buffdata may be null; in that case the three buff switches below are skipped and
        // addedBuffValue stays 0.
        var buffdata = l_Buff.List.Find(x => (x.Id == skillData.BuffId));

        // Takes the raw bonus from the first stat option whose group row names both this skill and
        // its function. A later match is ignored. A stat type with no group row is skipped.
        if (skillId != 0)
        {
            for (int i = 0; i < listvStatOption.Count(); i++)
            {
                var statinfo = l_StatOptionGroup.List.Where(x => x.StatType == (int)listvStatOption[i].StatType).FirstOrDefault();
                if (statinfo == null)
                    continue;

                if (skillId != (statinfo.SkillId))
                    continue;

                if (((int)skillData.SkillFunction) != (statinfo.SkillFunction))
                    continue;

                addedRawValue = vt_StatOption.GetRawValueByType(listvStatOption[i].StatType, listvStatOption[i].StatOptionLevel);
                addedRawType = (int)listvStatOption[i].StatType;
                break;
            }
        }


        // Each of the buff's three function slots is checked in turn. A slot set to the ice or
        // fire defense function adds that slot's Value plus the raw values of every equipped stat
        // option of the matching element. For example, Value1 of 10 with two ice options worth 3
        // and 4 gives 17. If two slots both name the ice function, the options are summed twice.
        // addedBuffType takes the group row's stat type and is overwritten by each later matching
        // slot.
        if (buffdata != null)
        {
            switch (buffdata.SkillFuncion1)
            {
                case (int)SkillFunction.BuffStatOptionDefenseIce:
                    List<vt_StatOption> statlist1 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedIce));
                    // A l_StatOptionGroup row with this function must exist, because its StatType
                    // is read without a null check.
                    l_StatOptionGroup statinfo1 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion1)).FirstOrDefault();
                    addedBuffValue += buffdata.Value1;
                    addedBuffType = statinfo1.StatType;
                    for (int i = 0; i < statlist1.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist1[i].StatType, statlist1[i].StatOptionLevel);
                    break;
                case (int)SkillFunction.BuffStatOptionDefenseFire:
                    List<vt_StatOption> statlist2 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedFire));
                    l_StatOptionGroup statinfo2 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion1)).FirstOrDefault();
                    addedBuffValue += buffdata.Value1;
                    addedBuffType = statinfo2.StatType;
                    for (int i = 0; i < statlist2.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist2[i].StatType, statlist2[i].StatOptionLevel);
                    break;
            }

            switch (buffdata.SkillFuncion2)
            {
                case (int)SkillFunction.BuffStatOptionDefenseIce:
                    List<vt_StatOption> statlist1 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedIce));
                    l_StatOptionGroup statinfo1 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion2)).FirstOrDefault();
                    addedBuffValue += buffdata.Value2;
                    addedBuffType = statinfo1.StatType;
                    for (int i = 0; i < statlist1.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist1[i].StatType, statlist1[i].StatOptionLevel);
                    break;
                case (int)SkillFunction.BuffStatOptionDefenseFire:
                    List<vt_StatOption> statlist2 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedFire));
                    l_StatOptionGroup statinfo2 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion2)).FirstOrDefault();
                    addedBuffValue += buffdata.Value2;
                    addedBuffType = statinfo2.StatType;
                    for (int i = 0; i < statlist2.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist2[i].StatType, statlist2[i].StatOptionLevel);
                    break;
            }

            switch (buffdata.SkillFuncion3)
            {
                case (int)SkillFunction.BuffStatOptionDefenseIce:
                    List<vt_StatOption> statlist1 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedIce));
                    l_StatOptionGroup statinfo1 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion3)).FirstOrDefault();
                    addedBuffValue += buffdata.Value3;
                    addedBuffType = statinfo1.StatType;
                    for (int i = 0; i < statlist1.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist1[i].StatType, statlist1[i].StatOptionLevel);
                    break;
                case (int)SkillFunction.BuffStatOptionDefenseFire:
                    List<vt_StatOption> statlist2 = listvStatOption.FindAll(x => (x.StatType == StatOption.TakeDamageValAddedFire));
                    l_StatOptionGroup statinfo2 = l_StatOptionGroup.List.Where(x => x.SkillFunction == (buffdata.SkillFuncion3)).FirstOrDefault();
                    addedBuffValue += buffdata.Value3;
                    addedBuffType = statinfo2.StatType;
                    for (int i = 0; i < statlist2.Count; i++)
                        addedBuffValue += vt_StatOption.GetRawValueByType(statlist2[i].StatType, statlist2[i].StatOptionLevel);
                    break;
            }
        }


        // 스킬쿨감소 옵션
        vt_StatOption option = listvStatOption.Where(x => x.StatType == StatOption.DecSkillCoolPerAll).FirstOrDefault();
        if (option != null)
        {
            // Only the first DecSkillCoolPerAll option counts. The int cast truncates toward zero:
            // a coolTime of 10000 with a value of 0.25 becomes 7500.
            float cnt = vt_StatOption.GetCalculatedValueByType(option.StatType, option.StatOptionLevel);
            coolTime = (int)(coolTime * (1f - cnt));
        }
        // A use count applies only when a group row for this skill has UseEquipBtn set to 1 and
        // the player has an option of that row's stat type. The option's raw value then becomes
        // both skillCount and skillCountForSurvival, and a raw value of 0 is turned into -1, as in
        // the no-count case.
        var countstatOptInfo = l_StatOptionGroup.List.Where(x => x.SkillId == (skillId) && x.UseEquipBtn == 1).FirstOrDefault();
        if (countstatOptInfo != null)
        {
            vt_StatOption option_ = listvStatOption.Where(x => ((int)x.StatType ==(countstatOptInfo.StatType))).FirstOrDefault();

            if (option_ == null)
            {
                skillCount = -1;
                skillCountForSurvival = -1;
            }
            else
            {
                skillCount = vt_StatOption.GetRawValueByType(option_.StatType, option_.StatOptionLevel);
                skillCountForSurvival = skillCount;

                if (skillCount == 0)
                {
                    skillCount = -1;
                    skillCountForSurvival = -1;
                }
            }
        }
        else
        {
            skillCount = -1;
            skillCountForSurvival = -1;
        }
        
        // This is stored after the zero check, so a count of 0 is never kept as the maximum.
        maxSkillCount = skillCount;
    }

    public c_BattlePlayerSkill(long playerId, l_Item item)
    {
        // Uses only the item's first skill id and always slot 0; as with the table lookup above,
        // the id must exist in l_Skill.List.
        var skillData = l_Skill.List.Find(e => e.Id == item.SkillId1);
        this.slotId = 0;
        this.skillId = skillData.Id;
        function = skillData.SkillFunction;
        value = skillData.ActionValue;
        buffId = skillData.BuffId;
        coolTime = 0;
        this.playerId = playerId;
        skillCount = -1;
        skillCountForSurvival = -1;
        isArrow = (skillData.IsArrow == 1) ? true : false;
    }

    // 서버데이터를 그대로 사용할 경우. GameScene용.
    public c_BattlePlayerSkill(long playerId, int skillId, int slotId)
    {
        // Follows the same lookup rule as above; coolTime is 0 and no bonuses or count are
        // applied.
        var skillData = l_Skill.List.Find(e => e.Id == skillId);
        this.slotId = slotId;
        this.skillId = skillData.Id;
        function = skillData.SkillFunction;
        value = skillData.ActionValue;
        buffId = skillData.BuffId;
        coolTime = 0;
        this.playerId = playerId;
        skillCount = -1;
        skillCountForSurvival = -1;
        isArrow = (skillData.IsArrow == 1) ? true : false;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Restores the starting count saved by the stat option constructor; skillCountForSurvival is
    /// left unchanged.
    /// </summary>
    public void ResetSkillCount()
    {
        skillCount = maxSkillCount;
    }

    /// <summary>
    /// Copies every serialized field from _origin. This object's own container reference is kept,
    /// so the copy's PlayerBuff still searches its own RoomCache.
    /// </summary>
    public void CopySkill(c_BattlePlayerSkill _origin)
    {
        slotId = _origin.slotId;
        skillId = _origin.skillId;
        function = _origin.function;
        value = _origin.value;
        buffId = _origin.buffId;
        coolTime = _origin.coolTime;
        playerId = _origin.playerId;
        skillCount = _origin.skillCount;
        skillCountForSurvival = _origin.skillCountForSurvival;
        isArrow = _origin.isArrow;
        addedRawValue = _origin.addedRawValue;
        addedRawType = _origin.addedRawType;
        addedBuffValue = _origin.addedBuffValue;
        addedBuffType = _origin.addedBuffType;
        MonToChaHeadDmgIncPercent = _origin.MonToChaHeadDmgIncPercent;
        maxSkillCount = _origin.maxSkillCount;
    }

    #endregion

    public RoomCache Container
    {
        set
        {
            container = value;
        }
    }

    /// <summary>
    /// Returns the first buff in the container's list that matches this playerId and buffId, or
    /// null when no container is set or no buff matches.
    /// </summary>
    public c_BattlePlayerBuff PlayerBuff
    {
        get
        {
            if(container == null)
            {
                return null;
            }
            return container.BattlePlayerBuffList.FirstOrDefault(x => x.playerId == playerId && x.buffId == buffId);
        }
    }
}
