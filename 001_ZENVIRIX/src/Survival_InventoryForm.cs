/*
 * Lets the player pick a gear set for survival. Index 0 stands for the player's own equipment,
 * followed by one entry per l_SurvivalTimedRentGearSet row. Initialize builds that list, marks the
 * server's current set as selected and equipped, fills the scroll view, previews the model and
 * shows stats through the parent InventoryForm. Each index's item list (base costumes plus that
 * set's gear) is built once and cached. Selection changes push the current list to SurvivalUtil,
 * and destroying the form restores the model from the player's real items.
 */
using UnityEngine;
using UIHelp;
using System.Collections.Generic;
using System;
using PresetDataHelp;

public class Survival_InventoryForm : MonoBehaviour
{
    [SerializeField] private InventoryForm _parent;
    [SerializeField] private UIDraggablePanel2 _scroll;

    /// <summary>
    /// Both index into _gearSetItemList, where 0 is the player's own gear.
    /// </summary>
    private int _selectIndex;
    private int _equipIndex;

    private SurvivalInventoryListItem _selectItem;
    private SurvivalInventoryListItem _equipItem;

    private List<l_SurvivalTimedRentGearSet> _setList;
    private List<GearSetItem> _gearSetItemList;
    private List<vt_PlayerItem> _baseCostumeList;

    /// <summary>
    /// Per-index item lists; nothing here clears it, so a list keeps the costumes and equipment
    /// seen when it was first built.
    /// </summary>
    private Dictionary<int, List<vt_PlayerItem>> _cachedCostume;

    /// <summary>
    /// Row model. Built from null, it stands for the player's own gear (_isMe true, _id 0).
    /// </summary>
    public class GearSetItem
    {
        public bool _equip;
        public bool _isMe;
        public int _id;
        public DateTime _remainTime;
        public l_SurvivalTimedRentGearSet _gearItem;

        public static GearSetItem CreateItem(l_SurvivalTimedRentGearSet gearItem)
        {
            GearSetItem item = new GearSetItem();
            item.Init(gearItem);

            return item;
        }

        public void Init(l_SurvivalTimedRentGearSet gearItem)
        {
            _id = (null == gearItem) ? 0 : gearItem.Id;
            _isMe = (null == gearItem);
            _gearItem = gearItem;
        }
    }

    /// <summary>
    /// Puts the preview model back to the player's actual equipment when this form goes away.
    /// </summary>
    void OnDestroy()
    {
        set_EquipPlayerItem();
    }

    /// <summary>
    /// The list must be built before the scroll view and GetCurrentEquip, because get_SetItem
    /// indexes _gearSetItemList.
    /// </summary>
    public void Initialize()
    {
        setting_setItemList();
        setting_scrollView();
        setting_EquipModel(GetCurrentEquip());
        SetStatInfo(GetCurrentEquip());

        SurvivalUtil.Set_EquipItemList(GetCurrentEquip());
        SurvivalUtil.Clear_EquipItem();
    }

    public List<vt_PlayerItem> GetCurrentEquip()
    {
        return get_SetItem(_selectIndex);
    }

    /// <summary>
    /// The model is re-rendered only on the first selection or when the index changes; the old row
    /// is deselected before the new one is stored.
    /// </summary>
    public void SetSelectItem(List<vt_PlayerItem> equipList, SurvivalInventoryListItem selectItem)
    {
        if (null == _selectItem || _selectIndex != selectItem.ListItem.Index)
        {
            setting_EquipModel(equipList);
        }

        if (null != _selectItem)
        {
            _selectItem.SelectActive(false);
        }

        _selectItem = selectItem;
        _selectIndex = selectItem.ListItem.Index;

        SurvivalUtil.Set_EquipItemList(GetCurrentEquip());
    }

    /// <summary>
    /// Before the new equipped row is stored, EquipActive is called on the previously equipped row.
    /// </summary>
    public void SetEquipItem(SurvivalInventoryListItem selectItem)
    {
        if (null != _equipItem)
        {
            _equipItem.EquipActive();
        }

        _equipItem = selectItem;
        _equipIndex = selectItem.ListItem.Index;
    }

    public void SetStatInfo(List<vt_PlayerItem> itemList)
    {
        c_PlayerStatus status = SurvivalUtil.Get_SurvivalPlayerStatus(itemList);
        _parent.RefreshLabel(status.CalcAttack, status.CalcShield, status.CalcHealth);
    }

    private void setting_EquipModel(List<vt_PlayerItem> equipList)
    {
        _parent.RefreshSelectEquip(equipList);
        set_EquipModelItem(equipList);
    }

    /// <summary>
    /// The own-gear entry is added first, so table row i ends up at index i + 1. CurGearSet is used
    /// directly as an index into this layout.
    /// </summary>
    private void setting_setItemList()
    {
        if (null == _setList)
        {
            _setList = l_SurvivalTimedRentGearSet.List;
        }

        if (null == _gearSetItemList)
        {
            _gearSetItemList = new List<GearSetItem>();
        }

        _selectIndex = SurvivalUtil.RentGearInfo.CurGearSet;
        _equipIndex = SurvivalUtil.RentGearInfo.CurGearSet;

        _gearSetItemList.Clear();
        _gearSetItemList.Add(GearSetItem.CreateItem(null));

        for (int i = 0; i < _setList.Count; ++i)
        {
            vSurviveRentGear timedRentGear = SurvivalUtil.RentGearInfo.GearSetList.Find(x => _setList[i].Id == x.GearSet);

            _gearSetItemList.Add(GearSetItem.CreateItem(_setList[i]));
        }
    }

    /// <summary>
    /// As each row binds, it gets its set's item list plus the select and equip marks for the
    /// stored indexes.
    /// </summary>
    private void setting_scrollView()
    {
        SurvivalInventoryListItem item = null;

        _scroll.Init(_gearSetItemList.Count,
        (UIListItem listItem, int index) =>
        {
            item = listItem.ScrollList as SurvivalInventoryListItem;

            if (null != item)
            {
                item.SetData(_gearSetItemList[index], this, get_SetItem(index));

                if (_selectIndex == index)
                {
                    item.Select();
                }
                
                if (_equipIndex == index)
                {
                    item.Equip();
                }
            }
        }, null, null, true);
        _scroll.ResetPosition();
    }

    /// <summary>
    /// Own gear gives base costumes plus each equipped non-costume item mapped through
    /// Get_PlayerItem. A rental set gives base costumes plus exactly seven items by the set's ids.
    /// </summary>
    private List<vt_PlayerItem> setting_Costume(int index)
    {
        if (null == _baseCostumeList)
        {
            _baseCostumeList = Cache.Me.SelectedPlayerEquipItem.FindAll(x =>
            {
                return x.Item.MainCategory == ItemMainCategory.Costume;
            });
        }

        List<vt_PlayerItem> itemList = new List<vt_PlayerItem>();
        itemList.Clear();
        itemList.AddRange(_baseCostumeList);

        vt_PlayerItem item = null;

        if (true == _gearSetItemList[index]._isMe)
        {
            List<vt_PlayerItem> item2 = Cache.Me.SelectedPlayerEquipItem.FindAll(x =>
            {
                return x.Item.MainCategory != ItemMainCategory.Costume;
            });

            for (int i = 0; i < item2.Count; ++i)
            {
                item = item2[i];
                itemList.Add(SurvivalUtil.Get_PlayerItem(item.ItemId, item));
            }
        }
        else
        {
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.WeaponId));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.ArmorID));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.GraveId));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.HelmetId));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.MountId));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.ShoesId));
            itemList.Add(SurvivalUtil.Get_PlayerItem(_gearSetItemList[index]._gearItem.AccId));
        }

        return itemList;
    }

    /// <summary>
    /// On a cache miss TryGetValue leaves setItem null, so the list is built and added once per
    /// index.
    /// </summary>
    private List<vt_PlayerItem> get_SetItem(int index)
    {
        List<vt_PlayerItem> setItem = null;

        if (null == _cachedCostume)
        {
            _cachedCostume = new Dictionary<int, List<vt_PlayerItem>>();
        }

        _cachedCostume.TryGetValue(index, out setItem);

        if (null == setItem)
        {
            setItem = setting_Costume(index);
            _cachedCostume.Add(index, setItem);
        }

        return setItem;
    }

    /// <summary>
    /// Returns the id of the level-10 option in the given category, or 0 when none exists.
    /// </summary>
    private int get_SpecialOptionId(int category)
    {
        l_SpecialOption data = l_SpecialOption.List.Find(x =>
        {
            return (x.Category == category && x.Level == 10);
        });

        return (null == data) ? 0 : data.Id;
    }

    /// <summary>
    /// Preview: builds the look from the given list instead of the player's owned items.
    /// </summary>
    private void set_EquipModelItem(List<vt_PlayerItem> equipList)
    {
        PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook_Manual(Cache.Me.SelectedPlayer, Cache.Me.SelectedPlayerCostume, equipList);
        PresetDataHelper.RefreshEquipModel(playerLook);
    }

    private void set_EquipPlayerItem()
    {
        PlayerLook PlayerLook = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);
        PresetDataHelper.RefreshEquipModel(PlayerLook);
    }

    private void get_PlayerCostume()
    {
        vt_PlayerCostume sa = new vt_PlayerCostume();
    }
}
