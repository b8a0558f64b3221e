/*
 * Holds a character's three weapon attachment points and its shadow controller. Awake prepares the
 * points, and Attach hands a weapon part to the PlayerAnimationBow on the same object together
 * with those points. EnchantCheck tints all three points with a glow when the equipped weapon
 * reaches the enchant cap.
 */
using UnityEngine;
using System.Collections.Generic;


public class CharacterHUD : MonoBehaviour
{
    [SerializeField]
    public PartsAttachment BowPoint;
    [SerializeField]
    public PartsAttachment CrossbowLPoint;
    [SerializeField]
    public PartsAttachment CrossbowRPoint;

    [SerializeField]
    public LinkPoint linkPointString;
    [SerializeField]
    public LinkPoint linkPointArrow;
    [SerializeField]
    public LinkPoint linkPointCbArrowL;
    [SerializeField]
    public LinkPoint linkPointCbArrowR;

    [SerializeField]
    ModelShadowController m_shadowCtrler;
    public ModelShadowController shadowCtrler
    {
        get { return m_shadowCtrler; }
        set { m_shadowCtrler = value; }
    }

    [HideInInspector]
    public GameObject offlineModel;

    void Awake()
    {
        BowPoint.Initialize();
        CrossbowLPoint.Initialize();
        CrossbowRPoint.Initialize();
    }

    public void Attach(CharacterPartsData prefab)
    {
        var animBow = GetComponent<PlayerAnimationBow>();
        // The right crossbow point is passed before the left one.
        animBow.SetWeaponType(prefab, BowPoint, CrossbowRPoint, CrossbowLPoint, false);
    }

    public void LoadOfflineModel()
    {
    }
    /// <summary>
    /// The weapon is looked up among the selected player's equipped items by the model's costume
    /// weapon id. With EnchantMaxLevel 10, an item at Elv 10 or more gets its rank color on all
    /// three points, while Elv 9 or no matching item changes nothing.
    /// </summary>
    public void EnchantCheck(SkeletalModel model_)
    {
        List<vt_PlayerItem> ppList = Cache.Me.ListPlayerEquipItem.FindAll(
                                        e => e.PlayerId == Cache.Me.SelectedPlayer.PlayerId);
        int MaxLevel = l_SystemVariable.GetData<int>("EnchantMaxLevel");
        vt_PlayerItem itmData = ppList.Find(e => e.ItemId == model_.Costume.weapon);
        if (itmData != null && itmData.Elv >= MaxLevel)
        {
            Color enchantColor = PlayerCostume.GetEnchantRankColor(itmData.Rank);
            BowPoint.EnchantEffect(enchantColor);
            CrossbowLPoint.EnchantEffect(enchantColor);
            CrossbowRPoint.EnchantEffect(enchantColor);
        }
    }
}
