/*
 * Shows a player item's description text on a label. A null item is stored, but the label keeps
 * its old text.
 */
using UnityEngine;

/// <summary>
/// 설명 변수
/// </summary>
public class ResourceDetailInfo : MonoBehaviour
{
    //재료 설명
    [SerializeField]
    private UILabel             _itemDESC;

    vt_PlayerItem               _itemInfo;

    public void SetItemInfo(vt_PlayerItem item)
    {
        _itemInfo = item;

        if (null == _itemInfo)
            return;

        ItemMessage   _itemMessage = ItemMessage.GetItemMessage(_itemInfo.ItemId);
        _itemDESC.text  = _itemMessage.Desc;        
    }
}
