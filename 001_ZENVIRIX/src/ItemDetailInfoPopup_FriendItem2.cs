/*
 * Shows a detail popup for one player item, creating its detail panels from a pool instead of
 * taking them from the inspector. SetDetailItem stores the close callback and the item, fills the
 * owned-count label, then builds the big item card or reuses it. It then calls SetInfoVisible to
 * show one panel before filling it with the item. Weapon, Armor and Vehicle map to the bow,
 * armor/accessory and horse panels, and any other category also uses the armor panel. The panels
 * are parented under ItemInfoPosObj and kept for later calls. OnCloseWindw runs the callback and
 * then destroys the object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIHelp;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ItemDetailInfoPopup_FriendItem2 : MonoBehaviour
{
    [SerializeField]
    private GameObject ItemInfoPosObj;
    /// <summary>
    /// These three are created lazily by SetInfoVisible, so they stay null until an item of their
    /// category is shown.
    /// </summary>
    private BowDetailInfo _LeftBowInfo;
    private ArmorAccDetailInfo _LeftArmorInfo;
    private HorseDetailInfo _LeftHorseInfo;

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

        // The label is set before the null check, so it is filled even for a null item; both count
        // arguments are fixed at 1.
        _haveItemCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.IhaveThisItems, 1, 1);

        if (null == _playerItem)
            return;

        // The card is allocated once and reused; passing false to SetParent keeps its local layout
        // under the card anchor.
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
            // SetInfoVisible has to run first in every branch, because it creates the panel that
            // the next line fills.
            SetInfoVisible(true, false, false);
            _LeftBowInfo.SetBowInfo(null, _playerItem);
        }
        else if (_playerItem.Item.MainCategory == ItemMainCategory.Armor)
        {
            SetInfoVisible(false, true, false);
            _LeftArmorInfo.SetArmorInfo(null, _playerItem);
        }
        else if (_playerItem.Item.MainCategory == ItemMainCategory.Vehicle)
        {
            SetInfoVisible(false, false, true);
            _LeftHorseInfo.SetHorseInfo(null, _playerItem);
        }
        else
        {
            SetInfoVisible(false, true, false);
            _LeftArmorInfo.SetArmorInfo(null, _playerItem);
        }
    }
    /// <summary>
    /// A true flag creates its panel on first use and activates it. A false flag hides the panel
    /// only if it already exists, so panels that were never needed stay unallocated. For example,
    /// showing a Weapon and then a Vehicle leaves the bow panel allocated but hidden, and the armor
    /// panel is never created.
    /// </summary>
    private void SetInfoVisible(bool weapon, bool armor, bool vehicle)
    {
        if (weapon)
        {
            if (_LeftBowInfo == null)
            {
                // The pooled panel is activated and parented with false, so it keeps its local
                // layout under ItemInfoPosObj.
                GameObject bowInfoObject = GameObjectAllocator.AllocatePool("BowDetailInfo", "newui.assetbundle");
                bowInfoObject.SetActive(true);
                _LeftBowInfo = bowInfoObject.GetComponent<BowDetailInfo>();
                _LeftBowInfo.transform.SetParent(ItemInfoPosObj.transform, false);
            }
            _LeftBowInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_LeftBowInfo != null)
                _LeftBowInfo.gameObject.SetActive(false);
        }

        if (armor)
        {

            if (_LeftArmorInfo == null)
            {

                GameObject armorInfoObject = GameObjectAllocator.AllocatePool("ArmorAccCostumeDetailInfo", "newui.assetbundle");
                armorInfoObject.SetActive(true);
                _LeftArmorInfo = armorInfoObject.GetComponent<ArmorAccDetailInfo>();
                _LeftArmorInfo.transform.SetParent(ItemInfoPosObj.transform, false);
            }
            _LeftArmorInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_LeftArmorInfo != null)
                _LeftArmorInfo.gameObject.SetActive(false);
        }
        if (vehicle)
        {

            if (_LeftHorseInfo == null)
            {
                GameObject horseInfoObject = GameObjectAllocator.AllocatePool("HorseDetailInfo", "newui.assetbundle");
                horseInfoObject.SetActive(true);
                _LeftHorseInfo = horseInfoObject.GetComponent<HorseDetailInfo>();
                _LeftHorseInfo.transform.SetParent(ItemInfoPosObj.transform, false);
            }
            _LeftHorseInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_LeftHorseInfo != null)
                _LeftHorseInfo.gameObject.SetActive(false);
        }
    }

    public void OnCloseWindw()
    {
        // The callback runs before Destroy, so the caller can still read PlayerItem.
        if (null != OnClose)
            OnClose();

        GameObject.Destroy(gameObject);
    }

}
