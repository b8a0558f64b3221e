/*
 * Tooltip body for one item. SetData stores the item and the body type, then builds or reuses a
 * big item card under _itemCradPos and shows one detail panel chosen by the item's category. The
 * bow, armor/accessory and horse panels are taken from the pool the first time they are needed,
 * parented under _InfoObject and kept for later calls. Weapon, Armor and Vehicle each get their
 * own panel, and any other category also uses the armor panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolTipInfo_ItemDetail : MonoBehaviour
{
    private BowDetailInfo _BowInfo;
    private ArmorAccDetailInfo _ArmorInfo;
    private HorseDetailInfo _HorseInfo;

    [SerializeField]
    private GameObject _InfoObject;

    [SerializeField]
    private GameObject _itemCradPos = null;
    private ItemCard _itemCardView = null;


    /// <summary>
    /// Kept as fields so the parameterless SetData can redraw with them.
    /// </summary>
    private vt_PlayerItem _PlayerItem;
    private BodyType _BodyType;    

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetData(vt_PlayerItem item, BodyType bodyType)
    {
        _PlayerItem = item;
        // The body type is forwarded to the item card when it is updated.
        _BodyType = bodyType;

        SetData();
    }

    /// <summary>
    /// Relies on _PlayerItem having been stored by the public SetData, since it reads the item's
    /// category directly.
    /// </summary>
    private void SetData()
    {
        // The card is created once and reused; passing false to SetParent keeps its local layout.
        if (_itemCardView == null)
        {
            
            GameObject cardObj = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            cardObj.SetActive(true);
            _itemCardView = cardObj.GetComponent<ItemCard>();
            _itemCardView.transform.SetParent(_itemCradPos.transform, false);
        }

        _itemCardView.UpdateItem(ItemCard.ItemCardSize.Big, _PlayerItem, bodyType: _BodyType);

        if (_PlayerItem.Item.MainCategory == ItemMainCategory.Weapon)
        {
            // SetInfoVisible runs first because it creates the panel that the next line fills.
            SetInfoVisible(true, false, false);
            _BowInfo.SetBowInfo(null, _PlayerItem);
        }
        else if (_PlayerItem.Item.MainCategory == ItemMainCategory.Armor)
        {
            SetInfoVisible(false, true, false);
            _ArmorInfo.SetArmorInfo(null, _PlayerItem);
        }
        else if (_PlayerItem.Item.MainCategory == ItemMainCategory.Vehicle)
        {
            SetInfoVisible(false, false, true);
            _HorseInfo.SetHorseInfo(null, _PlayerItem);
        }
        else
        {
            SetInfoVisible(false, true, false);
            _ArmorInfo.SetArmorInfo(null, _PlayerItem);
        }
    }

    /// <summary>
    /// A true flag creates its panel on first use and shows it; a false flag hides the panel only
    /// if it has already been created. For example, a Vehicle after a Weapon hides the existing bow
    /// panel and still never creates the armor panel.
    /// </summary>
    private void SetInfoVisible(bool weapon, bool armor, bool vehicle)
    {
        if (weapon)
        {
            if (_BowInfo == null)
            {

                GameObject panelObj = GameObjectAllocator.AllocatePool("BowDetailInfo", "newui.assetbundle");
                panelObj.SetActive(true);
                _BowInfo = panelObj.GetComponent<BowDetailInfo>();
                _BowInfo.transform.SetParent(_InfoObject.transform, false);
            }
            _BowInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_BowInfo != null)
                _BowInfo.gameObject.SetActive(false);
        }

        if (armor)
        {

            if (_ArmorInfo == null)
            {

                GameObject panelObj = GameObjectAllocator.AllocatePool("ArmorAccCostumeDetailInfo", "newui.assetbundle");
                panelObj.SetActive(true);
                _ArmorInfo = panelObj.GetComponent<ArmorAccDetailInfo>();
                _ArmorInfo.transform.SetParent(_InfoObject.transform, false);
            }
            _ArmorInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_ArmorInfo != null)
                _ArmorInfo.gameObject.SetActive(false);
        }
        if (vehicle)
        {

            if (_HorseInfo == null)
            {

                GameObject panelObj = GameObjectAllocator.AllocatePool("HorseDetailInfo", "newui.assetbundle");
                panelObj.SetActive(true);
                _HorseInfo = panelObj.GetComponent<HorseDetailInfo>();
                _HorseInfo.transform.SetParent(_InfoObject.transform, false);
            }
            _HorseInfo.gameObject.SetActive(true);
        }
        else
        {
            if (_HorseInfo != null)
                _HorseInfo.gameObject.SetActive(false);
        }
    }
}
