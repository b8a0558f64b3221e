/*
 * Shows an item card for one player item together with either its weapon stats (attack and DPS) or
 * its armor health, picking the visible stat block from the item's main category. SetMaxEnchant is
 * the single entry point: it creates the card on first use and only refreshes it on later calls.
 */
using System;

using UnityEngine;

public class  MaxEnchantLvPopup : BaseDialog
{
    [SerializeField] private GameObject _ItemPos;
    [SerializeField] private GameObject _Weapon;
    [SerializeField] private GameObject _Armor;

    [SerializeField] private UILabel _WepaonATK;
    [SerializeField] private UILabel _WepaonDPS;
    [SerializeField] private UILabel _ArmorHealth;

    [SerializeField] private UILabel[] _itemOption;
    [SerializeField] private UILabel[] _itemQuality;

    [SerializeField] private ParticleSystem _effect;

    private ItemCard _itemCardView = null;

    public override EPopUpType Type
    {
        get { return EPopUpType.MaxEnchantLvPopup; }
    }

    public void SetMaxEnchant(vt_PlayerItem tempItem)
    {
        // The card is taken from the pool once per popup and then reused. It is parented under
        // _ItemPos with worldPositionStays false, so it keeps its local layout.
        if (_itemCardView == null)
        {
            GameObject itemCardSmallAsset = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            itemCardSmallAsset.SetActive(true);
            _itemCardView = itemCardSmallAsset.GetComponent<ItemCard>();
            _itemCardView.transform.SetParent(_ItemPos.transform, false);
        }

        _itemCardView.UpdateItem(ItemCard.ItemCardSize.Big, tempItem);

        if (tempItem.Item.MainCategory == ItemMainCategory.Weapon)
        {
            _Weapon.SetActive(true);
            _Armor.SetActive(false);
            // Runs before BaseStatValue and WEAPON_DPS are read for the weapon labels.
            tempItem.calcWeaponAtk();
            // "#,#" groups thousands, so 12345 becomes "12,345"; a value of 0 renders as an empty
            // string.
            _WepaonATK.text = string.Format("{0:#,#}", tempItem.BaseStatValue);
            _WepaonDPS.text = string.Format("{0:#,#.#}", tempItem.WEAPON_DPS);
        }
        else
        {
            _Weapon.SetActive(false);
            _Armor.SetActive(true);
            _ArmorHealth.text = string.Format("{0:#,#}", tempItem.BaseStatValue);
        }
    }
}
