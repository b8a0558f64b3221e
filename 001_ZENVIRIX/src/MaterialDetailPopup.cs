/*
 * A popup for one material item. The top list shows every table item in a category (weapon, item
 * or vehicle material), and the selected id is the target. Below the target are two panels: the
 * compose source (the item whose EvolutionItemId is the target) with its cost and owned counts,
 * and the disassemble source (the row whose result is the target). Each tab runs MakeList, then
 * RefreshList, then RefreshTargets, and the last two depend on the list just built. A successful
 * compose or disassemble fires a curve effect toward the target, fetches the inventory again and
 * redraws. Show must run before Update or OnClose, since it creates the effects.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class MaterialDetailPopup : BasePopupForm
{
    //처음 분류 버튼에 따른 정보
    [SerializeField]
    private UIDraggablePanel2 _items;
    
    //선택한 아이템 정보
    [SerializeField]
    private GameObject _targetObject;

    //제조정보
    [SerializeField]
    private GameObject _composeObject;
    [SerializeField]
    private GameObject _disassembleObject;

    [SerializeField]
    private UILabel _composeCostLabel;
    [SerializeField]
    private UILabel _composeCountLabel;
    [SerializeField]
    private UILabel _composeDesc;

    [SerializeField]
    private UILabel _disassembleCountLabel;
    [SerializeField]
    private UILabel _disassembleDesc;

    [SerializeField]
    private UILabel _targetNameLabel;
    [SerializeField]
    private UILabel _targetDescLabel;
 
    //하단 버튼들
    [SerializeField]
    private UIToggle[] _arrToggles = null;

    [SerializeField]
    private UIButton _dissembleBtn;
    [SerializeField]
    private UIButton _composeBtn;

    /// <summary>
    /// Rebuilt on every tab change; RefreshTargets looks up the compose source in it.
    /// </summary>
    List<l_Item>            _makeItems;                 //서버에서 받은 리스트에 합성 주어진 (l_Item)리스트 정보
            /// <summary>
            /// Every panel keys off this id: the target card, the compose source and the
            /// disassemble source.
            /// </summary>
            int             _selectFirstItem;           //리스트 첫 선택 아이템 id

    private MaterialCard    _targetCard;
    private MaterialCard    _composeCard;
    private MaterialCard    _dissembleCard;

    /// <summary>
    /// Set by RefreshTargets from the compose source's SubCategory and Rank. ClickCompose does
    /// nothing while it is null.
    /// </summary>
    l_Evolution             _evolutionTarget;

    //열이펙트
    BEZIEREFFECT[] _BezierEffects = new BEZIEREFFECT[2];

    /// <summary>
    /// Comes from SelectItem, and is called after each successful compose or disassemble and on
    /// close.
    /// </summary>
    System.Action           _RefreshInventory;

    public override EFormType Type
    {
        get
        {
            return EFormType.MaterialDetailPopup;
        }
    }

    /// <summary>
    /// Both effects are rebuilt with the same settings on every Show and stay disabled until an
    /// action succeeds. Index 0 serves compose and index 1 serves disassemble.
    /// </summary>
    public override void Show()
    {
        base.Show();
        _BezierEffects[0]._BezierEffect = new BezierEffect();
        _BezierEffects[0]._BezierEffect.SettingBezier(0.8f, 0.5f, 0.5f, 0.5f, 1.8f, 1.0f, null, "FX_MaterialRun", "FX_ResolutionBirth");
        _BezierEffects[0]._BezierEffect.TrailRendererSortingorder = 5;
        _BezierEffects[0]._Enable = false;

        _BezierEffects[1]._BezierEffect = new BezierEffect();
        _BezierEffects[1]._BezierEffect.SettingBezier(0.8f, 0.5f, 0.5f, 0.5f, 1.8f, 1.0f, null, "FX_MaterialRun", "FX_ResolutionBirth");
        _BezierEffects[1]._BezierEffect.TrailRendererSortingorder = 5;
        _BezierEffects[1]._Enable = false;
    }

    public override void OnClose()
    {
        _BezierEffects[0]._BezierEffect.SetEffectUnVisible();
        _BezierEffects[1]._BezierEffect.SetEffectUnVisible();
        if (null != _RefreshInventory)
            _RefreshInventory();

        base.OnClose();
    }

    /// <summary>
    /// Each effect advances one step per frame only while its flag is set.
    /// </summary>
    void Update()
    {
        if (_BezierEffects[0]._Enable)
        {
            _BezierEffects[0]._BezierEffect.BezierUpdate();
        }
        if (_BezierEffects[1]._Enable)
        {
            _BezierEffects[1]._BezierEffect.BezierUpdate();
        }
    }

    /// <summary>
    /// Lazily takes a card from the pool into trPos and stores it back through ref, so each panel
    /// reuses its own card. An id of 0 hides the card. If the player does not own the item, a new
    /// item is created for display.
    /// </summary>
    void ItemDetailInfo(Transform trPos, ref MaterialCard cardInfo, int itemID)
    {
        if (null == cardInfo)
        {
            GameObject makeItemCard = GameObjectAllocator.AllocatePool("MaterialCardBig", "commonui.assetbundle");
            makeItemCard.SetActive(true);
            cardInfo = makeItemCard.GetComponent<MaterialCard>();
            cardInfo.transform.SetParent(trPos, false);
        }

        if (itemID == 0)
        {
            cardInfo.gameObject.SetActive(false);
            return;
        }

        cardInfo.gameObject.SetActive(true);

        vt_PlayerItem item = Cache.Me.ListPlayerItem.Find(x => x.ItemId == itemID);
        if (null == item)
        {
            item = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, itemID);
        }
        cardInfo.UpdateItemCard2(item);
    }

    /// <summary>
    /// Redraws the target card and its text, then the compose panel and the disassemble panel, from
    /// _selectFirstItem.
    /// </summary>
    void RefreshTargets()
    {
        //현재 목록에서 
        ItemDetailInfo(_targetObject.transform, ref _targetCard, _selectFirstItem);
        ItemMessage   itemMessage = ItemMessage.GetItemMessage(_selectFirstItem);

        _targetNameLabel.text       = itemMessage.Name;
        _targetDescLabel.text       = itemMessage.Desc;
        //제조 정보를 가져옴
        l_Item material = _makeItems.Find(x => x.EvolutionItemId == _selectFirstItem);
        
        // Nothing composes into the target, so the panel's card and labels are hidden and the
        // button is disabled.
        if (null == material)
        {
            ItemDetailInfo(_composeObject.transform, ref _composeCard, 0);

            _composeDesc.gameObject.SetActive(false);
            _composeCountLabel.gameObject.SetActive(false);
            _composeCostLabel.gameObject.SetActive(false);
            _evolutionTarget            = null;
            _composeBtn.isEnabled       = false;
        }
        else
        {
            ItemDetailInfo(_composeObject.transform, ref _composeCard, material.Id);

            _composeDesc.gameObject.SetActive(true);
            _composeCountLabel.gameObject.SetActive(true);
            _composeCostLabel.gameObject.SetActive(true);
            _composeBtn.isEnabled       = true;

            // MaterialId1 and MaterialCount1 are read from this row right below, so a compose
            // source needs a matching evolution row.
            _evolutionTarget = l_Evolution.List.Find(x => x.SubCategory == material.SubCategory && x.Rank == material.Rank);
          
            //ui<잔여갯수 메시지>
            vt_PlayerItem item = Cache.Me.ListPlayerItem.Find(x => x.ItemId == _evolutionTarget.MaterialId1);
            int totalCount = 0;
            if (null != item)
                totalCount = item.Count;

            _composeDesc.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.MaterialComposeDesc, _evolutionTarget.MaterialCount1);
            _composeCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, totalCount, _evolutionTarget.MaterialCount1);
            // When the player owns fewer than required (for example 2 of 5), the text is rewrapped
            // with the SystemString format.
            if (totalCount < _evolutionTarget.MaterialCount1)
                _composeCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SystemString, _composeCountLabel.text);

            _composeCostLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.CommaNum, _evolutionTarget.CoinCount);
            // The cost text is rewrapped the same way when the player's gold is below CoinCount.
            if (Cache.Me.SelectedPlayer.Gold < _evolutionTarget.CoinCount)
                _composeCostLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SystemString, _composeCostLabel.text);
        }

        // Disassembly is matched in reverse: this finds the row whose result is the target, and
        // shows that row's source item.
        l_Disassemble disassembleFrom = l_Disassemble.List.Find(x => x.ResultItemId == _selectFirstItem);
        if (null == disassembleFrom)
        {
            ItemDetailInfo(_disassembleObject.transform, ref _dissembleCard, 0);

            _disassembleDesc.gameObject.SetActive(false);
            _disassembleCountLabel.gameObject.SetActive(false);
            _dissembleBtn.isEnabled = false;
        }
        else
        {
            _dissembleBtn.isEnabled = true;
            _disassembleDesc.gameObject.SetActive(true);
            _disassembleCountLabel.gameObject.SetActive(true);

            ItemDetailInfo(_disassembleObject.transform, ref _dissembleCard, disassembleFrom.ItemId);
            _disassembleDesc.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.MaterialDisassembleDesc, disassembleFrom.ResultItemCount);

            vt_PlayerItem item = Cache.Me.ListPlayerItem.Find(x => x.ItemId == disassembleFrom.ItemId);
            int totalCount = 0;
            if (null != item)
                totalCount = item.Count;

            _disassembleCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.MaterialDisassembleCount, totalCount);
            // The count text is rewrapped only when none of the source item is owned.
            if (totalCount == 0)
                _disassembleCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SystemString, _disassembleCountLabel.text);
        }
    }

    /// <summary>
    /// 셀렉트 재료가 있으면 해당 분류에서 선택
    /// </summary>
    /// <param name="selectItem"></param>
    public void SelectItem(vt_PlayerItem selectItem, System.Action refreshInven)
    {
        _RefreshInventory   = refreshInven;
        _selectFirstItem    = selectItem.ItemId;        

        // WeaponMaterial selects toggle 0 and ItemMaterial selects toggle 1; anything else falls
        // to toggle 2 and the vehicle tab. Passing true keeps the given id selected instead of the
        // list's first item.
        if (ItemMainCategory.WeaponMaterial == selectItem.Item.MainCategory)
        {
            _arrToggles[0].Set(true);
            _arrToggles[1].Set(false);
            _arrToggles[2].Set(false);
            ClickWeaponTab(true);
        }
        else if (ItemMainCategory.ItemMaterial == selectItem.Item.MainCategory)
        {
            _arrToggles[0].Set(false);
            _arrToggles[1].Set(true);
            _arrToggles[2].Set(false);
            ClickArmorTab(true);
        }
        else
        {
            _arrToggles[0].Set(false);
            _arrToggles[1].Set(false);
            _arrToggles[2].Set(true);
            ClickVehicleTab(true);
        }
    }

    /// <summary>
    /// 셀렉트 재료가 있으면 해당 분류에서 선택
    /// </summary>
    /// <param name="selectItemID"></param>
    public void SelectItem2(int selectItemID)
    {
        // Each card receives this as its click callback, so a click redraws the list highlight and
        // all three panels.
        _selectFirstItem = selectItemID;
        RefreshList();        
        RefreshTargets();
    }

    /// <summary>
    /// 지역 변수 초기설정
    /// </summary>
    /// <param name="selectCategory"></param>
    private void MakeList(ItemMainCategory selectCategory)
    {
        // Sorts by SubCategory from high to low, then by Id from low to high. For example,
        // SubCategory 3 comes before 1, and within one SubCategory Id 10 comes before 12.
        _makeItems = l_Item.List.FindAll(x => x.MainCategory == selectCategory);
        _makeItems.Sort((left, right) =>
        {
            if (left.SubCategory > right.SubCategory)
                return -1;
            else if (left.SubCategory < right.SubCategory)
                return 1;

            return left.Id.CompareTo(right.Id);
        }
        );
    }

    /// <summary>
    /// 뽑아낼 아이템 리스트 출력
    /// </summary>
    private void RefreshList()
    {
        // Init takes the row count and a binder that is called per visible row; a negative index
        // is skipped.
        _items.Init(_makeItems.Count, (UIListItem item, int index) =>
        {
            if (-1 >= index)
                return;

            MaterialCard content = item.Target.GetComponent<MaterialCard>();
            if (null != content)
            {
                vt_PlayerItem baseItem = Cache.Me.ListPlayerItem.Find(x => x.ItemId == _makeItems[index].Id);
                if (null == baseItem)
                {
                    baseItem = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, _makeItems[index].Id);
                }
                // The card whose id matches the selection is drawn as selected.
                content.UpdateItemCard(baseItem, _makeItems[index].Id == _selectFirstItem, SelectItem2);
                content.gameObject.SetActive(true);
            }
        });
        _items.ResetPosition();
    }

    // UI Handler
    public void ClickWeaponTab(bool realSelect = false)
    {
        MakeList(ItemMainCategory.WeaponMaterial);
        
        // A tab clicked from the UI selects the category's first item, so the category must have
        // at least one item.
        if(false == realSelect)
            _selectFirstItem = _makeItems[0].Id;

        RefreshList();
        RefreshTargets();
    }
    
    public void ClickArmorTab(bool realSelect = false)
    {
        MakeList(ItemMainCategory.ItemMaterial);
        if (false == realSelect)
            _selectFirstItem = _makeItems[0].Id;

        RefreshList();
        RefreshTargets();
    }

    public void ClickVehicleTab(bool realSelect = false)
    {
        MakeList(ItemMainCategory.VehicleMaterial);
        if (false == realSelect)
            _selectFirstItem = _makeItems[0].Id;

        RefreshList();
        RefreshTargets();
    }

    public void ClickCompose()
    {
        if (null == _evolutionTarget)
            return;

        // The compose source is looked up again from the full table. Mix is sent the target id
        // with a count of 1.
        var evolution = l_Item.List.Find(x => x.EvolutionItemId == _selectFirstItem);

        if (null == evolution)
            return;

        ItemRpcHelper.Mix(_selectFirstItem, 1, (r, e) =>
        {
            if (null == e)
            {
                // The effect runs from the compose panel to the target card's icon.
                _BezierEffects[0]._BezierEffect.StartBezier(_composeObject.transform.position, _targetObject.transform.position);
                _BezierEffects[0]._BezierEffect.SetEndReqderq(_targetCard.GetIcon());
                _BezierEffects[0]._Enable = true;

                // The inventory is fetched again before redrawing, so the panels show the new
                // counts.
                InventoryRpcHelper.GetInventoryItem(e1 =>
                {
                    if (null == e1)
                    {
                        RefreshList();
                        RefreshTargets();
                        // This relies on _RefreshInventory having been set by SelectItem.
                        _RefreshInventory();
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e1);
                    }
                });

            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    public void ClickDisassemble()
    {
        l_Disassemble item = l_Disassemble.List.Find(x => x.ResultItemId == _selectFirstItem);
        if (null == item)
            return;

        // Break is sent the source item's id, not the target's, with a count of 1.
        ItemRpcHelper.Break(item.ItemId, 1, (r, e) =>
        {
            if (null == e)
            {
                _BezierEffects[1]._BezierEffect.StartBezier(_disassembleObject.transform.position, _targetObject.transform.position);
                _BezierEffects[1]._BezierEffect.SetEndReqderq(_targetCard.GetIcon());
                _BezierEffects[1]._Enable = true;

                InventoryRpcHelper.GetInventoryItem(e1 =>
                {
                    if (null == e1)
                    {
                        RefreshList();
                        RefreshTargets();
                        _RefreshInventory();
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e1);
                    }
                });
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    /// <summary>
    /// A struct holding an effect and the flag that Update reads. Writing through the array index
    /// changes the stored element itself.
    /// </summary>
    private struct BEZIEREFFECT
    {
        public BezierEffect _BezierEffect;
        public bool _Enable;
    }
}
