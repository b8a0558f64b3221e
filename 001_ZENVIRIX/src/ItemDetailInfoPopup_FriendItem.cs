/*
 * Shows a detail popup for one player item. SetDetailItem stores the close callback and the item,
 * fills the owned-count label and places a big item card under the card anchor, creating it only
 * once. It then turns on one of three serialized detail panels according to the item's main
 * category. Weapon uses the bow panel and Vehicle uses the horse panel; Armor and every other
 * category use the armor/accessory panel. OnCloseWindw runs the stored callback and then destroys
 * the popup object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIHelp;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ItemDetailInfoPopup_FriendItem : MonoBehaviour
{
    [SerializeField]
    private BowDetailInfo _BowInfo;
    [SerializeField]
    private ArmorAccDetailInfo _ArmorInfo;
    [SerializeField]
    private HorseDetailInfo _HorseInfo;

    [SerializeField]
    private GameObject _itemPos = null;
    private ItemCard _itemCardView = null;

    [SerializeField]
    private UILabel _haveItemCount;

    vt_PlayerItem _playerItem = null;
    public vt_PlayerItem PlayerItem
    {
        get
        {
            return _playerItem;
        }
    }

    private Action OnClose = null;

    public void SetDetailItem(vt_PlayerItem playerItem, Action close)
    {
        OnClose = close;
        _playerItem = playerItem;

        // The label is set before the null check, so it is filled even when no item is passed;
        // both count arguments are fixed at 1.
        _haveItemCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.IhaveThisItems, 1, 1);

        if (null == _playerItem)
            return;

        // The card is allocated only on the first call and reused on later ones; passing false to
        // SetParent keeps its local layout under the anchor instead of its world position.
        if (_itemCardView == null)
        {
            GameObject cardObject = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            cardObject.SetActive(true);

            _itemCardView = cardObject.GetComponent<ItemCard>();
            _itemCardView.transform.SetParent(_itemPos.transform, false);
        }

        _itemCardView.UpdateItem(ItemCard.ItemCardSize.Big, playerItem, bodyType: BodyType.None);


        if (_playerItem.Item.MainCategory == ItemMainCategory.Weapon)
        {
            _BowInfo.gameObject.SetActive(true);
            _BowInfo.SetBowInfo(null, _playerItem);
            _ArmorInfo.gameObject.SetActive(false);
            _HorseInfo.gameObject.SetActive(false);
        }
        else if (_playerItem.Item.MainCategory == ItemMainCategory.Armor)
        {
            _BowInfo.gameObject.SetActive(false);
            _ArmorInfo.gameObject.SetActive(true);
            _ArmorInfo.SetArmorInfo(null, _playerItem);
            _HorseInfo.gameObject.SetActive(false);
        }
        else if (_playerItem.Item.MainCategory == ItemMainCategory.Vehicle)
        {
            _BowInfo.gameObject.SetActive(false);
            _ArmorInfo.gameObject.SetActive(false);
            _HorseInfo.gameObject.SetActive(true);
            _HorseInfo.SetHorseInfo(null, _playerItem);
        }
        else
        {
            // Categories other than Weapon, Armor and Vehicle reuse the armor/accessory panel.
            _BowInfo.gameObject.SetActive(false);
            _ArmorInfo.gameObject.SetActive(true);
            _ArmorInfo.SetArmorInfo(null, _playerItem);
            _HorseInfo.gameObject.SetActive(false);
        }
    }

    public void OnCloseWindw()
    {
        // The callback runs before Destroy, so the caller can still read PlayerItem from this
        // component.
        if (null != OnClose)
            OnClose();

        GameObject.Destroy(gameObject);
    }

}
