/*
 * Fills the player detail panel of a PVP battle result from a BattleUserInfo. Init runs LeftInfo
 * first, which writes the attack-per-second and viability figures and fills the equipment scroll
 * sorted by slot priority. RightInfo then writes the stat-point totals of the shooting, survival
 * and technique groups and fills the skill scroll with their stat options. Within each group, stat
 * options are ordered by the arena rank and then the position found in l_StatOptionGroup for their
 * stat type, and the groups are joined in that fixed order.
 */
using UnityEngine;
using System.Collections.Generic;
using PresetDataHelp;

public class PVPDetailResultUserInfo : MonoBehaviour
{
    /// <summary>
    /// Display order of equipment slots. The int values are the sort keys returned by
    /// GetItemPriority, so the declaration order is the on-screen order.
    /// </summary>
    public enum ItemPriority
    {
        Weapon,
        Horse,
        Helmet,
        Chest,
        Vambrace,
        Boots,
        Accessory,
        Hair,
        Top,
        Arm,
        Bottom,
    }

    public UILabel AttackPerSecLabel;
    public UILabel ViabilityLabel;

    public UILabel ShootingPointLabel;
    public UILabel SurvivePointLabel;
    public UILabel TechniquePointLabel;

    public UIDraggablePanel2 ItemScrollContent;
    public UIDraggablePanel2 SkillScrollContent;

    /// <summary>
    /// Reused buffer holding the joined stat options. It is cleared on each RightInfo call, and the
    /// skill scroll callback reads it.
    /// </summary>
    private List<vt_StatOption> StatOtionList = new List<vt_StatOption>();

	void Start()
    {
	
	}
	
	void Update()
    {
	    
	}

    public void Init(BattleUserInfo userInfo)
    {
        LeftInfo(userInfo);
        RightInfo(userInfo);
    }

    public void LeftInfo(BattleUserInfo userInfo)
    {
        // Thousands separators with one decimal, so 12345.67 is shown as 12,345.7.
        AttackPerSecLabel.text = string.Format("{0:#,0.0}", userInfo.Dps);
        ViabilityLabel.text = string.Format("{0:#,0.0}", userInfo.Viability);

        SetItemScroll(userInfo.PlayerItemList, userInfo.BodyType);
    }

    public void RightInfo(BattleUserInfo userInfo)
    {
        List<vt_StatOption> spStatOptionList = userInfo.ShootingStatOptionList;
        List<vt_StatOption> vpStatOptionList = userInfo.SurviveStatOptionList;
        List<vt_StatOption> tpStatOptionLsit = userInfo.TechniqueStatOptionList;

        ShootingPointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelper.GetUseSpCount(spStatOptionList));
        SurvivePointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelper.GetUseSpCount(vpStatOptionList));
        TechniquePointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelper.GetUseSpCount(tpStatOptionLsit));

        // Each group list is sorted in place before joining, so the group order is kept and only
        // options within a group are reordered.
        spStatOptionList.Sort(CompreArenaRank);
        vpStatOptionList.Sort(CompreArenaRank);
        tpStatOptionLsit.Sort(CompreArenaRank);

        StatOtionList.Clear();
        StatOtionList.AddRange(spStatOptionList);
        StatOtionList.AddRange(vpStatOptionList);
        StatOtionList.AddRange(tpStatOptionLsit);

        SetSkillScroll(StatOtionList);
    }

    /// <summary>
    /// Compares by ArenaRank ascending, then Position ascending. If either stat type has no entry
    /// in l_StatOptionGroup, the pair compares equal. For example, ranks 2 and 1 return 1, which
    /// puts o2 first.
    /// </summary>
    public int CompreArenaRank(vt_StatOption o1 , vt_StatOption o2)
    {
        var data1 = l_StatOptionGroup.List.Find(x =>
        {
            return x.StatType == (int)o1.StatType;
        });

        var data2 = l_StatOptionGroup.List.Find(x =>
        {
            return x.StatType == (int)o2.StatType;
        });

        if(data1 != null && data2 != null)
        {
            if(data1.ArenaRank > data2.ArenaRank)
            {
                return 1;
            }
            else if(data1.ArenaRank < data2.ArenaRank)
            {
                return -1;
            }

            if(data1.Position > data2.Position)
            {
                return 1;
            }
            else if(data1.Position < data2.Position)
            {
                return -1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Orders by Position alone and returns 0 when either stat type has no group entry.
    /// </summary>
    public int ComprePosition(vt_StatOption o1 , vt_StatOption o2)
    {
        var data1 = l_StatOptionGroup.List.Find(x =>
        {
            return x.StatType == (int)o1.StatType;
        });

        var data2 = l_StatOptionGroup.List.Find(x =>
        {
            return x.StatType == (int)o2.StatType;
        });

        if(data1 != null && data2 != null)
        {
            return data1.Position.CompareTo(data2.Position);
        }

        return 0;
    }

    /// <summary>
    /// A null item list leaves the scroll cleared and empty, without resetting its position.
    /// </summary>
    public void SetItemScroll(List<vt_PlayerItem> itemList, BodyType bodType)
    {
        ItemScrollContent.RemoveAll();
        int initialCount = 0;
        if (itemList != null)
        {
           // Sorted in place by slot priority. List.Sort is not stable, so items with equal
           // priority may appear in any order.
           itemList.Sort((p1, p2) =>
            {
                int p1Priority = GetItemPriority(p1.Item.MainCategory, p1.Item.SubCategory);
                int p2Priority = GetItemPriority(p2.Item.MainCategory, p2.Item.SubCategory);
                return p1Priority.CompareTo(p2Priority);
            });
            initialCount = itemList.Count;
            // Card order follows the sorted list. Each card gets the detail tooltip enabled and
            // the mark, multi-select, not-for-sale, new and lock indicators turned off.
            ItemScrollContent.Init(initialCount, (item, index) =>
            {
                var cardSc = item.Target.GetComponent<ItemCard>();
                if (cardSc != null)
                {
                    cardSc.UpdateItem(ItemCard.ItemCardSize.Big 
                        , itemList[index] 
                        , true 
                        , bodType);
                    cardSc.EnableDetailToolTip(true);
                    cardSc.MarkDeActive();
                    cardSc.MultiCheckActive(false);
                    cardSc.NotSaleActive(false);
                    cardSc.NewActive(false);
                    cardSc.LockActive(false);
                }
            });
            ItemScrollContent.ResetPosition();
        }
    }

    /// <summary>
    /// The callback reads statOptionList when the panel requests a row, so with RightInfo as the
    /// caller it shows the StatOtionList buffer as last filled.
    /// </summary>
    public void SetSkillScroll(List<vt_StatOption> statOptionList)
    {
        SkillScrollContent.RemoveAll();
        int initialCount = statOptionList.Count;
       
        SkillScrollContent.Init(initialCount, (item, index) =>
        {
            var skillSc = item.Target.GetComponent<PassiveSkillListItem>();
            if (skillSc != null && index >= 0)
            {
                // The skill tree view and the detail popup are disabled for these rows.
                skillSc.SetItemData(statOptionList[index], true);
                skillSc.SkillTreeObj.SetActive(false);
                skillSc.DetailPopupEnable = false;
            }
        });
        SkillScrollContent.ResetPosition();
    }

    /// <summary>
    /// The Weapon main category is checked first, so every weapon sorts first regardless of
    /// subcategory, and Horse and Wolf share one slot. Unmatched subcategories return 0, the same
    /// key as Weapon, so they sort together with weapons.
    /// </summary>
    private int GetItemPriority(ItemMainCategory mainCategory , ItemSubCategory subCategory)
    {
        int result = 0;
        if (mainCategory == ItemMainCategory.Weapon)
        {
            result = (int)ItemPriority.Weapon;
        }
        else if (subCategory == ItemSubCategory.Horse || subCategory == ItemSubCategory.Wolf)
        {
            result = (int)ItemPriority.Horse;
        }
        else if(subCategory == ItemSubCategory.Helmet)
        {
            result = (int)ItemPriority.Helmet;
        }
        else if(subCategory == ItemSubCategory.Chest)
        {
            result = (int)ItemPriority.Chest;
        }
        else if(subCategory == ItemSubCategory.Vambrace)
        {
            result = (int)ItemPriority.Vambrace;
        }
        else if(subCategory == ItemSubCategory.Boots)
        {
            result = (int)ItemPriority.Boots;
        }
        else if(subCategory == ItemSubCategory.Accessory)
        {
            result = (int)ItemPriority.Accessory;
        }
        else if(subCategory == ItemSubCategory.Hair)
        {
            result = (int)ItemPriority.Hair;
        }
        else if(subCategory == ItemSubCategory.Top)
        {
            result = (int)ItemPriority.Top;
        }
        else if(subCategory == ItemSubCategory.Arm)
        {
            result = (int)ItemPriority.Arm;
        }
        else if(subCategory == ItemSubCategory.Bottom)
        {
            result = (int)ItemPriority.Bottom;
        }

        return result;
    }
}
