/*
 * Runs the disassemble (break) and fuse dialog for one material item. SetTargetItem stores the
 * item and the close callback. InitSetting then loads every item template of the same subcategory,
 * sorted by rank, and pools the cards before the fusion tab opens. Each tab switch calls
 * RefreshMaterials, which fills one slot per rank with the player's summed stock, and
 * RefreshTargetItem, which shows the before and after cards and the costs. A slider picks how many
 * units to send: ClickSliderChange converts its 0..1 value into _sendChangeCount against the
 * current mode's maximum, and the plus and minus buttons move the slider by one unit. The send
 * buttons call the server, reload the inventory, then refresh the slots and the target.
 */
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class MaterialEditPopup : BaseDialog
{
    // 준비될 대상 아이템들
    [SerializeField]
    private GameObject[]    _materialList;
    // 준비할 아이템
    [SerializeField]
    private GameObject      _itemBeforeObject;
    [SerializeField]
    private UILabel         _itemBeforeName;
    [SerializeField]
    private UILabel         _itemBeforeCount;
    // 결과 아이템
    [SerializeField]
    private GameObject      _itemAfterObject;
    [SerializeField]
    private UILabel         _itemAfterName;
    [SerializeField]
    private UILabel         _itemAfterCount;
    // 분해 비용
    [SerializeField]
    private UILabel         _LabelBreakPrice;
    // 결속 비용
    [SerializeField]
    private UILabel         _LabelFusionPrice;

    [SerializeField]
    private GameObject      _Break_ButtonGroup; // 분해 그룹
    [SerializeField]
    private GameObject      _Break_ButtonOff;
    [SerializeField]
    private GameObject      _Break_ButtonOn;

    [SerializeField]
    private GameObject      _Fusion_ButtonGroup; // 결속 그룹
    [SerializeField]
    private GameObject      _Fusion_ButtonOff;
    [SerializeField]
    private GameObject      _Fusion_ButtonOn;

    [SerializeField]
    private UISlider        _sliderObject;
    [SerializeField]
    private UILabel         _afterMsg;

    /// <summary>
    /// Holds one pooled small card per slot in _materialList, created once and reused on later
    /// SetTargetItem calls. GetItemCount reads stock from these cards, so they must be refreshed
    /// before counts are used.
    /// </summary>
    private ItemCard[]          _materialCardList;
    private ItemCard            _itemBeforeCard;
    private ItemCard            _itemAfterCard;

    /// <summary>
    /// After a slot is clicked, this can be the item built in RefreshMaterials, whose Count is the
    /// summed stock.
    /// </summary>
    private vt_PlayerItem       _targetItem;    // 대상 아이템
    private float               _changeValue;

    /// <summary>
    /// These are the slider's upper bounds for each mode. For fusion it is how many full batches
    /// the stock covers, and for break it is the target's count. _changeItemBreakValue is how many
    /// result items one broken unit yields.
    /// </summary>
    private int _maxItemFusionValue;
    private int _changeItemBreakValue;
    private int _maxItemBreakValue;

    /// <summary>
    /// The number of units chosen on the slider. Only ClickSliderChange sets it, and the cost
    /// labels, the send calls and the count labels all read it.
    /// </summary>
    private int _sendChangeCount;

    private bool                _breakFlag;     // true면(분해모드) : false면(결속모드)

    private List<vt_PlayerItem> _showItems;     // 재료리스트의 item
    /// <summary>
    /// Sorted by ascending rank, and index i feeds slot i in RefreshMaterials.
    /// </summary>
    private List<l_Item>        _materialItems; // 재료 붙여서 만들 수 있는 item

    public delegate void AfterEvent();
    /// <summary>
    /// Called from OnClose before the base close, whatever happened inside the popup.
    /// </summary>
    private AfterEvent _afterEvent;

    public MaterialEditPopup()
    {
    }

    public override EPopUpType Type
    {
        get { return EPopUpType.MaterialEditPopup; }
    }

    public void SetTargetItem(vt_PlayerItem item, AfterEvent afterEvent = null)
    {
        this._targetItem = item;
        this._afterEvent = afterEvent;

        this.InitSetting();
        // The popup always opens on the fusion tab.
        this.ClickTabFusion();
    }

    public override void OnClose()
    {
        if (this._afterEvent != null)
        {
            // This runs before base.OnClose; MaterialEditForm passes its RefreshItmes here.
            this._afterEvent();
        }

        base.OnClose();
    }

    private void InitSetting()
    {
        // Takes every template that shares the target's subcategory, whatever its rank.
        _materialItems = l_Item.List.FindAll(x => ((x.SubCategory == _targetItem.Item.SubCategory)));

        // Sorts by ascending rank, so slot 0 holds the lowest rank; for example, ranks 3, 1, 2
        // become 1, 2, 3.
        _materialItems.Sort(delegate(l_Item left, l_Item right)
        {
            if (left.Rank > right.Rank)
            {
                return 1;
            }
            else if (left.Rank < right.Rank)
            {
                return -1;
            }
            else
                return 0;
        });

        // 정해진 개수 맛큼 준비(재사용)
        if (_materialCardList == null)
        {
            // The array is sized to the slot count once, and the null checks below create only the
            // cards that are missing.
            _materialCardList = new ItemCard[_materialList.Length];
        }

        for (int i = 0; i < _materialList.Length; i++)
        {
            if (_materialCardList[i] == null)
            {
                var item = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
                item.SetActive(true);
                _materialCardList[i] = item.GetComponent<ItemCard>();
                _materialCardList[i].transform.SetParent(this._materialList[i].transform, false);
            }
        }

        // 만드는 큰아이템
        if (_itemBeforeCard == null)
        {
            var targetItem = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            // ItemCard big인 경우 아이템 이름이 나와서 꺼준다.
            Transform trans = targetItem.transform.FindChild("Big/GradeNameOnly/[LabelIconNameOnly]");
            NGUITools.SetActive(trans.gameObject, false);

            targetItem.SetActive(true);
            _itemBeforeCard = targetItem.GetComponent<ItemCard>();
            _itemBeforeCard.transform.SetParent(this._itemBeforeObject.transform, false);
        }

        if (_itemAfterCard == null)
        {
            var changeItem = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            // ItemCard big인 경우 아이템 이름이 나와서 꺼준다.
            Transform trans = changeItem.transform.FindChild("Big/GradeNameOnly/[LabelIconNameOnly]");
            NGUITools.SetActive(trans.gameObject, false);

            changeItem.SetActive(true);
            _itemAfterCard = changeItem.GetComponent<ItemCard>();
            _itemAfterCard.transform.SetParent(this._itemAfterObject.transform, false);
        }
    }

    // 재료 재설정
    private void RefreshMaterials()
    {
        // Slot i uses _materialItems[i], so there must be at least as many templates as slots.
        for (int i = 0; i < _materialList.Length; i++)
        {
            if (_materialCardList[i] == null)
            {
                var item = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
                item.SetActive(true);
                _materialCardList[i] = item.GetComponent<ItemCard>();
                _materialCardList[i].transform.SetParent(this._materialList[i].transform, false);
            }

            // Stock is summed over every owned stack with the slot's subcategory and rank; for
            // example, stacks of 30 and 12 at rank 2 show as 42.
            List<vt_PlayerItem> playerItems = Cache.Me.ListPlayerItem.FindAll(x => ((x.Item.SubCategory == _materialItems[i].SubCategory) && (x.Item.Rank == _materialItems[i].Rank)));
            int curCount = 0;

            for (int j = 0; j < playerItems.Count; j++)
            {
                curCount += playerItems[j].Count;
            }

            // A new vt_PlayerItem carrying the template id, the summed count and the rank is what
            // the card displays and what a click hands to OnClickItem.
            vt_PlayerItem playerItem = new vt_PlayerItem();
            playerItem.ItemId = _materialItems[i].Id;
            playerItem.Count = curCount;
            playerItem.Rank = _materialItems[i].Rank;

            _materialCardList[i].UpdateItem(ItemCard.ItemCardSize.Small, playerItem, true);
            _materialCardList[i].SetClick(this.OnClickItem, false);

            // The slot whose rank equals the target's rank is highlighted.
            if (_targetItem.Item.Rank == _materialItems[i].Rank)
            {
                _materialCardList[i].SelectActive(true);
            }
            else
            {
                _materialCardList[i].SelectActive(false);
            }
        }
    }

    private void OnClickItem(System.Object invenItem, ItemCard card)
    {
        // The target becomes the slot's built item, whose Count is the summed stock rather than a
        // single stack.
        this._targetItem = (vt_PlayerItem)invenItem;
        RefreshTargetItem();

        // Highlights follow rank, so the clicked slot ends up as the only highlighted one.
        for (int i = 0; i < _materialCardList.Length; i++)
        {
            if (_materialCardList[i].PlayerItem.Rank == _targetItem.Item.Rank)
            {
                _materialCardList[i].SelectActive(true);
            }
            else
            {
                _materialCardList[i].SelectActive(false);
            }
        }
    }

    // 가격 계산
    private void calcCost()
    {
        // With no target, both prices read 0 and the buttons are left unchanged.
        if (_targetItem == null)
        {
            this._LabelBreakPrice.text = "0";
            this._LabelFusionPrice.text = "0";
            return;
        }

        if (this._breakFlag)
        {
            calcBreakCost();
        }
        else
        {
            calcFusionCost();
        }
    }

    private void calcBreakCost()
    {
        l_Disassemble matItem = l_Disassemble.List.Find(x => x.ItemId == _targetItem.ItemId);
        // A missing table row or a count of 0 shows a price of 0 and the inactive button.
        if (matItem == null || _sendChangeCount == 0)
        {
            this._LabelBreakPrice.text = "0";   // 없으면 0으로 출력해야함.
            _Break_ButtonOff.SetActive(true);
            _Break_ButtonOn.SetActive(false);
        }
        else
        {
            _Break_ButtonOff.SetActive(false);
            _Break_ButtonOn.SetActive(true);
            // Cost is the per-unit coin cost times the units; for example, 20 × 5 gives 100.
            this._LabelBreakPrice.text = string.Format("{0}", matItem.CoinCount * _sendChangeCount);
        }
    }

    private void calcFusionCost()
    {
        // The evolution row is matched on the target's subcategory and on its own Rank.
        l_Evolution result = l_Evolution.List.Find(x => ((x.SubCategory == _targetItem.Item.SubCategory) && (x.Rank == _targetItem.Rank)));

        if (result == null || _sendChangeCount == 0)
        {
            this._LabelFusionPrice.text = "0";// 없으면 0으로 출력해야함.
            _Fusion_ButtonOff.SetActive(true);
            _Fusion_ButtonOn.SetActive(false);
        }
        else
        {
            _Fusion_ButtonOff.SetActive(false);
            _Fusion_ButtonOn.SetActive(true);
            // Cost is the per-batch coin cost times the chosen batches.
            this._LabelFusionPrice.text = string.Format("{0}", result.CoinCount * _sendChangeCount);
        }
    }

    private void RefreshTargetItem()
    {
        // The slider is put back to 0 and the costs are recomputed before the cards change.
        _sliderObject.value = 0;
        calcCost();

        // The before card is built with Count 0, and the mode refresh writes the stock separately
        // into _itemBeforeCount.
        vt_PlayerItem target = new vt_PlayerItem();
        target.ItemId = _targetItem.ItemId;
        target.Count = 0;

        this._itemBeforeCard.UpdateItem(ItemCard.ItemCardSize.Big, target, true);
        this._itemBeforeName.text = UIHelper.GetRankColorStr(LocalSwitch.GetLocalItemMessage(_targetItem.Item.Id).Name, _targetItem.Item.Rank);

        if (this._breakFlag)
        {
            RefreshBreakItem();
        }
        else
        {
            RefreshFusionItem();
        }
    }

    /// <summary>
    /// Returns the summed stock of the first slot with that rank, read from the cards that
    /// RefreshMaterials filled, or 0 when no slot has that rank.
    /// </summary>
    private int GetItemCount(int itemRank)
    {
        for (int i = 0; i < _materialCardList.Length; i++)
        {
            if (_materialCardList[i].PlayerItem.Rank == itemRank)
            {
                return _materialCardList[i].PlayerItem.Count;
            }
        }

        return 0;
    }

    /// <summary>
    /// Shows the result card, name and count, or _afterMsg in their place.
    /// </summary>
    private void SetViewItem(bool bVisible)
    {
        NGUITools.SetActive(_itemAfterCard.gameObject, bVisible);
        NGUITools.SetActive(_itemAfterName.gameObject, bVisible);
        NGUITools.SetActive(_itemAfterCount.gameObject, bVisible);
        NGUITools.SetActive(_afterMsg.gameObject, !bVisible);
    }

    private void RefreshBreakItem()
    {
        l_Disassemble results = l_Disassemble.List.Find(x => x.ItemId == _targetItem.ItemId);

        // With no disassemble row, the result is hidden, the maximum is 0, the slider is disabled
        // and message 1241 is shown.
        if (results == null)
        {
            SetViewItem(false);
            _maxItemBreakValue = 0;

            _sliderObject.isEnabled = false;
            this._afterMsg.text = LocalSwitch.GetLocalUIString(1241);
            return;
        }

        // Label 1166 is used once the chosen units exceed the stock, otherwise 1167. Both get the
        // remaining stock and 1 required per unit; for example, a stock of 8 with 3 chosen shows
        // 5.
        int count = GetItemCount(_targetItem.Rank);
        if (_sendChangeCount > count)
        {
            this._itemBeforeCount.text = string.Format(LocalSwitch.GetLocalUIString(1166), count - _sendChangeCount, 1); // '보유개수(변화)/요구개수'
        }
        else
        {
            this._itemBeforeCount.text = string.Format(LocalSwitch.GetLocalUIString(1167), count - _sendChangeCount, 1); // '보유개수(변화)/요구개수'
        }

        // The slider range comes from the target's Count, which after a slot click is the summed
        // stock.
        this._maxItemBreakValue = _targetItem.Count;  // 분해시 최대로 보낼수 있는 값
        this._changeItemBreakValue = results.ResultItemCount;

        _sliderObject.isEnabled = true;

        // A row with ResultItemId 0 yields nothing, so the slider is disabled and the message is
        // shown instead of a result card.
        if ((results.ResultItemId == 0))
        {
            _sliderObject.isEnabled = false;
            SetViewItem(false);
            this._afterMsg.text = LocalSwitch.GetLocalUIString(1241);
            return;
        }

        // With a maximum of 0 the slider is disabled, but the result card is still shown.
        if (_maxItemBreakValue == 0)
        {
            _sliderObject.isEnabled = false;
        }

        SetViewItem(true);

        vt_PlayerItem changeItem = new vt_PlayerItem();
        changeItem.ItemId = results.ResultItemId;
        changeItem.Count = 0;

        if (this._itemAfterCard != null)
        {
            _itemAfterCard.UpdateItem(ItemCard.ItemCardSize.Big, changeItem, true);
        }
        _itemAfterName.text = UIHelper.GetRankColorStr(LocalSwitch.GetLocalItemMessage(changeItem.Item.Id).Name, changeItem.Item.Rank);
    }

    private void RefreshFusionItem()
    {
        // Unlike calcFusionCost, this lookup matches on the template's rank through Item.Rank.
        l_Evolution results = l_Evolution.List.Find(x => ((x.SubCategory == _targetItem.Item.SubCategory) && (x.Rank == _targetItem.Item.Rank)));

        if (results == null)
        {
            SetViewItem(false);
            _maxItemFusionValue = 0;

            _sliderObject.isEnabled = false;
            this._afterMsg.text = LocalSwitch.GetLocalUIString(1240);
            return;
        }

        int count = GetItemCount(_targetItem.Item.Rank);
        // remain is the stock minus the materials the chosen batches use, and 1166 is chosen when
        // one more batch would not fit. For example, with a stock of 10, 3 per batch and 3
        // batches, remain is 1 and 9 + 3 = 12 > 10 picks 1166.
        int remain = count - ((_sendChangeCount * results.MaterialCount1));

        if (((_sendChangeCount * results.MaterialCount1) + results.MaterialCount1) > count)
        {
            this._itemBeforeCount.text = string.Format(LocalSwitch.GetLocalUIString(1166), remain, results.MaterialCount1);
        }
        else
        {
            this._itemBeforeCount.text = string.Format(LocalSwitch.GetLocalUIString(1167), remain, results.MaterialCount1);
        }

        _sliderObject.isEnabled = true;

        // An EvolutionItemId of 0 means there is no next item. Otherwise the maximum is the number
        // of whole batches, for example 10 / 3 = 3.
        if ((_targetItem.Item.EvolutionItemId != 0))
        {
            this._maxItemFusionValue = (count / results.MaterialCount1);

            if (_maxItemFusionValue == 0)
            {
                _sliderObject.isEnabled = false;
            }

            SetViewItem(true);

            vt_PlayerItem changeItem = new vt_PlayerItem();
            changeItem.ItemId = _targetItem.Item.EvolutionItemId;
            changeItem.Count = 0;
            _itemAfterCard.UpdateItem(ItemCard.ItemCardSize.Big, changeItem, true);
            _itemAfterName.text = UIHelper.GetRankColorStr(LocalSwitch.GetLocalItemMessage(changeItem.Item.Id).Name, changeItem.Item.Rank);
        }
        else
        {
            this._maxItemFusionValue = 0;
            _sliderObject.isEnabled = false;
            SetViewItem(false);
            this._afterMsg.text = LocalSwitch.GetLocalUIString(1240);
        }
    }

    // tab break
    public void ClickTabBreak()
    {
        // On the break tab the send button starts off, and calcBreakCost turns it on once the
        // count is nonzero.
        _Break_ButtonGroup.SetActive(true);
        _Break_ButtonOff.SetActive(true);
        _Break_ButtonOn.SetActive(false);

        _Fusion_ButtonGroup.SetActive(false);

        // _breakFlag must be set before the refreshes, because they branch on it.
        this._breakFlag = true;
        RefreshMaterials();
        RefreshTargetItem();
    }

    // tab fusion
    public void ClickTabFusion()
    {
        _Break_ButtonGroup.SetActive(false);

        _Fusion_ButtonGroup.SetActive(true);
        _Fusion_ButtonOff.SetActive(true);
        _Fusion_ButtonOn.SetActive(false);

        this._breakFlag = false;
        RefreshMaterials();
        RefreshTargetItem();
    }

    public void ClickSendBreak()
    {
        if (_targetItem == null)
        {
            return;
        }

        // Zero units shows the not-enough-material popup instead of calling the server.
        if(_sendChangeCount == 0)
        {
            RpcExceptionHandling.ShowCommonPopup(new Hwal2Exception() { ErrorCode = ContentsErrorCode.NotEnoughMaterialItem });
            return;
        }

        ItemRpcHelper.Break(_targetItem.ItemId, this._sendChangeCount, delegate (ItemBreakResult r, System.Exception e)
        {
            if (e == null)
            {
                InventoryRpcHelper.GetInventoryItem(delegate(System.Exception e1)
                {
                    if (e1 == null)
                    {
                        // After the reload, the target is replaced by the first owned stack with
                        // the same ItemId. If none remains, the held item's count is set to 0,
                        // which makes the break maximum 0.
                        vt_PlayerItem refreshed = Cache.Me.ListPlayerItem.Find(x => x.ItemId == _targetItem.ItemId);
                        if (refreshed != null)
                        {
                            _targetItem = refreshed;
                        }
                        else
                        {
                            _targetItem.Count = 0;
                        }
                        // Materials are refreshed first so that GetItemCount reads the new stock.
                        RefreshMaterials();
                        RefreshTargetItem();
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

    public void ClickSendFusion()
    {
        if (_targetItem == null)
        {
            return;
        }

        // Without an evolution row for the target's subcategory and rank, nothing is sent.
        l_Evolution matItem = l_Evolution.List.Find(x => (x.SubCategory == _targetItem.Item.SubCategory) && (x.Rank == _targetItem.Item.Rank));

        if (matItem == null)
        {
            return;
        }

        int count = GetItemCount(_targetItem.Rank);

        // The request is rejected when the chosen batches need more than the stock; for example, 4
        // × 3 = 12 > 10.
        if ((_sendChangeCount * matItem.MaterialCount1) > count)
        {
            RpcExceptionHandling.ShowCommonPopup(new Hwal2Exception() { ErrorCode = ContentsErrorCode.NotEnoughMaterialItem });
            return;
        }

        // The request names the result item, EvolutionItemId, and the batch count, not the
        // material.
        ItemRpcHelper.Mix(this._targetItem.Item.EvolutionItemId, this._sendChangeCount, delegate (ItemMixResult r, System.Exception e)
        {
            if (e == null)
            {
                InventoryRpcHelper.GetInventoryItem(delegate(System.Exception e1)
                {
                    if (e1 == null)
                    {
                        // Materials are refreshed before the target so that the counts read the
                        // reloaded stock.
                        RefreshMaterials();
                        RefreshTargetItem();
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
    /// Moves the slider up one unit by setting its value to (count + 1) / max, so 2 of 5 becomes
    /// 0.6; at the maximum it does nothing. _sendChangeCount itself is set only in
    /// ClickSliderChange.
    /// </summary>
    public void ClickPlusButton()
    {
        if (this._breakFlag)
        {
            if (this._sendChangeCount >= this._maxItemBreakValue)
            {
                return;
            }

            this._sliderObject.value = (this._sendChangeCount + 1) / (float)this._maxItemBreakValue;
        }
        else
        {
            if (this._sendChangeCount >= this._maxItemFusionValue)
            {
                return;
            }

            this._sliderObject.value = (this._sendChangeCount + 1) / (float)this._maxItemFusionValue;
        }
    }

    public void ClickMinusButton()
    {
        // At 0 it only clamps the count and returns.
        if (this._sendChangeCount <= 0)
        {
            this._sendChangeCount = 0;
            return;
        }

        if (this._breakFlag)
        {
            this._sliderObject.value = (float)(this._sendChangeCount - 1) / this._maxItemBreakValue;
        }
        else
        {
            this._sliderObject.value = (float)(this._sendChangeCount - 1) / this._maxItemFusionValue;
        }
    }

    public void ClickSliderChange()
    {
        // The slider value is scaled to 0..100 and nudged by 0.001 so that a value set by the
        // buttons maps back to the same unit despite float rounding. For example, 3/7 is about
        // 0.4285714, which gives 42.858 × 7 = 300.007; that is cast to 300 and integer-divided by
        // 100 to give 3. Without the nudge the product could fall just under 300 and give 2.
        float value = (this._sliderObject.value * 100) + 0.001f;

        if (_breakFlag)
        {
            this._sendChangeCount = (int)((decimal)(value * _maxItemBreakValue)) / 100;
            // In break mode the result count is the units times the yield per unit, for example 3
            // × 4 = 12; in fusion mode each batch shows as one item.
            this._itemAfterCount.text = (this._changeItemBreakValue * this._sendChangeCount).ToString();
        }
        else
        {
            this._sendChangeCount = (int)((decimal)(value * _maxItemFusionValue)) / 100;
            this._itemAfterCount.text = this._sendChangeCount.ToString();
        }


        // The costs and labels are redrawn after the count changes.
        calcCost();

        if (this._breakFlag)
        {
            RefreshBreakItem();
        }
        else
        {
            RefreshFusionItem();
        }
    }
}
