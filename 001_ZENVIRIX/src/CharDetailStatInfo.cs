/*
 * Builds a character's stat detail popup: SetData stores the character's equipment, skill page and
 * status, then fills a DPS label, a viability label and two scroll lists. MakeList turns each stat
 * type row into a StatInfo whose equipment part sums base options, random options and active set
 * bonuses, and whose skill part sums skill stat options. SetScroll then binds each StatInfo to a
 * list item by index.
 */
using UnityEngine;
using System.Collections.Generic;

//--------------------------------------------------------------------
#region PopupForm
public class CharDetailStatInfo : BasePopupForm
{
    #region UI
    public UILabel AttackPerSecLabel;
    public UILabel ViabilityLabel;

    public UIDraggablePanel2 AttackScrollContent;
    public UIDraggablePanel2 DefenceScrollContent;


    #endregion


    /// <summary>
    /// Both are assigned only in SetData, so MakeList and CalcCharacterDPS must not run before it.
    /// </summary>
    private vCharacterDetailInfo DetailInfo;
    private c_PlayerStatus PlayerStatus;

    /// <summary>
    /// One row in a scroll list: the stat type plus its equipment and skill totals, kept apart so a
    /// list item can show each source.
    /// </summary>
    public class StatInfo
    {
        public StatOption StatOptionType;
        public float EquipStatOptionValue = 0f;
        public float SkillStatOptionValue = 0f;
    }


	//--------------------------------------------------------------
	public override EFormType Type { get { return EFormType.CharDetailStatInfo; } }

	/// <summary>
	/// Clears both labels so nothing stale shows before SetData fills them.
	/// </summary>
	void Awake()
    {
        AttackPerSecLabel.text = string.Empty;
        ViabilityLabel.text = string.Empty;
    }

    void Start()
    {
    }

	// Update is called once per frame
	void Update()
    {
        
    }

    public void SetData(vCharacterDetailInfo info, c_PlayerStatus status)
    {
        DetailInfo = info;
        PlayerStatus = status;

        // The format groups thousands and keeps one decimal, so 12345.67 becomes 12,345.7 under
        // comma-grouping cultures.
        AttackPerSecLabel.text = string.Format("{0:#,0.0}", CalcCharacterDPS());
        ViabilityLabel.text = string.Format("{0:#,0.0}", UIHelp.UIHelper.getViabilityForm(PlayerStatus));

        List<StatInfo> attackGroup = new List<StatInfo>();

        // Stat type rows with Group 1 feed AttackScrollContent and rows with Group 2 feed
        // DefenceScrollContent. Both lists keep the order of l_StatType.List.
        List<l_StatType> attackGroupList = l_StatType.List.FindAll((l_StatType x) => { return x.Group == 1; });

        List<StatInfo> attackGroup2 = MakeList(attackGroupList);

        List<l_StatType> defenceGroupList = l_StatType.List.FindAll((l_StatType x) => { return x.Group == 2; });

        List<StatInfo> defenceGroup = MakeList(defenceGroupList);

        SetScroll(AttackScrollContent, attackGroup2);
        SetScroll(DefenceScrollContent, defenceGroup);
    }


    /// <summary>
    /// Builds one StatInfo per row of group, in the same order, from the current DetailInfo.
    /// </summary>
    private List<StatInfo> MakeList(List<l_StatType> group)
    {
        #region 세트 옵션 값 계산.(개인별)
        // Counts equipped items per set id, for example three pieces of set 7 give {7: 3]. Items
        // whose SetItemId is 0 belong to no set and are skipped.
        Dictionary<int, int> setItemIdAndCount = new Dictionary<int, int>();
        for (int i = 0; i < DetailInfo.EquipItem.Count; ++i)
        {
            int setItemId = DetailInfo.EquipItem[i].Item.SetItemId;
            if (setItemId == 0)
                continue;


            if (setItemIdAndCount.ContainsKey(setItemId) == true)
            {
                setItemIdAndCount[setItemId] = setItemIdAndCount[setItemId] + 1;
            }
            else
            {
                setItemIdAndCount.Add(setItemId, 1);
            }
        }
        #endregion

        List<StatInfo> tempGroup = new List<StatInfo>();


        for (int i = 0; i < group.Count; ++i)
        {
            float equipStatOptonValue = 0f;
            float skillStatOptionValue = 0f;

            #region 장비 BaseOption

            // Each equipped item whose base stat matches adds its value once. The same item can
            // also add again below if its random option is the same stat.
            List<vt_PlayerItem> baseStatList = DetailInfo.EquipItem.FindAll((vt_PlayerItem x) => { return (int)x.BaseStatType == group[i].StatType; });

            for (int s = 0; s < baseStatList.Count; ++s)
            {

                equipStatOptonValue += PresetDataHelp.PresetDataHelper.GetOptionValue(group[i].StatType, baseStatList[s].BaseStatValue);
            }
            #endregion

            #region 장비 RandomOption
            List<vt_PlayerItem> randomStatList = DetailInfo.EquipItem.FindAll((vt_PlayerItem x) => { return (int)x.NormalOptionType == group[i].StatType; });

            for (int s = 0; s < randomStatList.Count; ++s)
            {
                equipStatOptonValue += PresetDataHelp.PresetDataHelper.GetOptionValue(group[i].StatType, randomStatList[s].NormalOptionValue);
            }
            #endregion

            #region 스킬 옵션
            List<vt_StatOption> statOptionList = DetailInfo.SkillPageInfo.Skills.FindAll((vt_StatOption x) => { return (int)x.StatType == group[i].StatType; });

            for (int s = 0; s < statOptionList.Count; ++s)
            {
                // Skill entries are resolved by stat type and level. An entry with no matching
                // l_StatOption row adds nothing.
                l_StatOption statOption = l_StatOption.List.Find((l_StatOption x) => { return x.StatType == statOptionList[s].StatType && x.StatOptionLevel == statOptionList[s].StatOptionLevel; });

                if (statOption != null)
                    skillStatOptionValue += PresetDataHelp.PresetDataHelper.GetOptionValue(statOption.StatType, statOption.OptionValue);
            }
            #endregion

            #region 세트 옵션
            // Keeps set definitions where any of the three effect slots has type 1 and targets
            // this stat.
            List<l_SetItem> setItemList = l_SetItem.List.FindAll((l_SetItem x) =>
            {
                return (x.SetEffectType1 == 1 && x.SetEffectOption1 == group[i].StatType)
                    || (x.SetEffectType2 == 1 && x.SetEffectOption2 == group[i].StatType)
                    || (x.SetEffectType3 == 1 && x.SetEffectOption3 == group[i].StatType);
            });


            for (int ss = 0; ss < setItemList.Count; ++ss)
            {
                int itemId = setItemList[ss].Id;
                int setItemCount = 0;
                // If no piece of this set is equipped, TryGetValue leaves the count at 0 and the
                // set is skipped.
                setItemIdAndCount.TryGetValue(itemId, out setItemCount);

                if (setItemCount == 0)
                    continue;

                int setEffectValue = 0;
                int setActiveCount = 0;


                // The first slot whose option equals the stat supplies the value and the piece
                // threshold, checked in order 1, 2, 3.
                if (setItemList[ss].SetEffectOption1 == group[i].StatType)
                {
                    setEffectValue = setItemList[ss].SetEffectValue1;
                    setActiveCount = setItemList[ss].SetActiveCount1;
                }
                else if (setItemList[ss].SetEffectOption2 == group[i].StatType)
                {
                    setEffectValue = setItemList[ss].SetEffectValue2;
                    setActiveCount = setItemList[ss].SetActiveCount2;
                }
                else if (setItemList[ss].SetEffectOption3 == group[i].StatType)
                {
                    setEffectValue = setItemList[ss].SetEffectValue3;
                    setActiveCount = setItemList[ss].SetActiveCount3;
                }

                // Slots with no positive value or threshold give no bonus.
                if (setEffectValue <= 0 || setActiveCount <= 0)
                    continue;

                // The bonus applies only once enough pieces are worn. With 3 pieces equipped, a
                // threshold of 2 adds the value and a threshold of 4 does not.
                if (setItemCount >= setActiveCount)
                {
                    equipStatOptonValue += PresetDataHelp.PresetDataHelper.GetOptionValue(group[i].StatType, setEffectValue);
                }
            }
            #endregion

            StatInfo newStatInfo = new StatInfo();
            newStatInfo.StatOptionType = (StatOption)group[i].StatType;
            newStatInfo.EquipStatOptionValue = equipStatOptonValue;
            newStatInfo.SkillStatOptionValue = skillStatOptionValue;
            tempGroup.Add(newStatInfo);
        }

        return tempGroup;
    }

    /// <summary>
    /// Rebuilds a list with one row per StatInfo. The callback fills each row from group[index].
    /// </summary>
    private void SetScroll(UIDraggablePanel2 scrollContent, List<StatInfo> group)
    {
        // Clears existing rows first so a repeated SetData does not keep stale entries.
        scrollContent.RemoveAll();

        int rowCount = group.Count;

        scrollContent.Init(rowCount, (item, index) =>
            {
                CharDetailStatInfoListitem listItem = item.Target.GetComponent<CharDetailStatInfoListitem>();

                if (listItem != null && index >= 0)
                {
                    listItem.SetData(group[index]);
                }

                return;
            }, null, null);

        scrollContent.ResetPosition();
    }

    #region 공육 계산
    /// <summary>
    /// Returns 0 when no weapon is equipped.
    /// </summary>
    private float CalcCharacterDPS()
    {
        float calcDPS_value = 0;
        // Uses the first equipped item in the Weapon main category.
        vt_PlayerItem weapon = DetailInfo.EquipItem.Find((vt_PlayerItem x) => { return x.Item.MainCategory == ItemMainCategory.Weapon; });

        if (weapon != null)
        {
            calcDPS_value = UIHelp.UIHelper.getDPS(weapon, PlayerStatus);
        }

        return calcDPS_value;
    }
    #endregion
}
#endregion
