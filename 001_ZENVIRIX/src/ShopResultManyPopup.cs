/*
 * Shows a purchase result with several items by loading one item card into each fixed slot
 * transform. SetItemData starts one CreateItem coroutine for each slot that has a matching list
 * entry. Each coroutine loads a card asynchronously, then fills it with the item's id and count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopResultManyPopup : BaseDialog
{
	#region Serialize
	[SerializeField]
	private Transform[]     ItemPositionArr = null;
    [SerializeField]
    private GameObject      ItemPrefab = null;
    #endregion

    public override EPopUpType  Type
    {
        get
        {
            return EPopUpType.ShopResultManyPopup;
        }
    }

    public override void Show()
    {
        base.Show();

        Init();
    }
    private void Init()
    {
    }

    /// <summary>
    /// Waits until the card is allocated under the slot at index, then reads it from
    /// GameObjectAllocator.asyncTempGo; the card is filled only if the loaded object has an
    /// ItemCard component.
    /// </summary>
    IEnumerator CreateItem(
        int     index,
        vt_PlayerItem playerItem)
    {
        yield return StartCoroutine(GameObjectAllocator.AsyncAllocateUI("ItemCard", "commonui.assetbundle", ItemPositionArr[index], true));

        GameObject tempGo = GameObjectAllocator.asyncTempGo;
        
                    ItemCard tempItem = tempGo.GetComponent<ItemCard>();

        if (tempItem != null)
        {
            // The card gets a new vt_PlayerItem that holds only ItemId and Count from the given
            // entry.
            vt_PlayerItem item      = new vt_PlayerItem
            {
                ItemId  = playerItem.ItemId,
                Count   = playerItem.Count,
            };

            tempItem.UpdateItem(ItemCard.ItemCardSize.Small, item);
        }
        else
        {
            Debug.LogWarning("Equip_ArmorItem is NULL!");
        }

        yield return new WaitForEndOfFrame();
    }
    private void ObjectSetting(GameObject obj)
    {
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale    = Vector3.one;

        UIPanel tempPanel = obj.GetComponent<UIPanel>();
        UIPanel tempThis = gameObject.GetComponent<UIPanel>();

        if (tempPanel != null && tempThis != null)
        {
            tempPanel.depth = tempThis.depth + 1;
        }
    }

    public void SetItemData(List<vt_PlayerItem> DataLIst)
    {
        if (DataLIst == null)
        {
            Debug.LogWarning("DataLIst is NULL!");
            return;
        }

        // Slots and list are matched by index, so only the first ItemPositionArr.Length entries
        // are shown. With 4 slots and 6 items, items 0 to 3 appear and the last two do not; with
        // fewer items than slots, the later slots stay empty.
        for (var i = 0; i < ItemPositionArr.Length; i++)
        {
            if (DataLIst.Count <= i)
            {
                continue;
            }

            StartCoroutine(CreateItem(i, DataLIst[i]));
        }
    }
    #region OnButton
    public void OnOk()
    {
        OnClose();
    }
    #endregion
}
