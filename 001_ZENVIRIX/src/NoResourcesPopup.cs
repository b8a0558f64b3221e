/*
 * Shows a shortage popup in one of three layouts chosen by ChargeType: a charge offer, a notice
 * that no more charging is possible, or a missing-material notice. SetSpData and the two
 * SetItemData overloads each switch the layout through SetObjActive, fill the icon and text of the
 * active layout, and decide what OkCallback does. The OK handler OnGoCharge only runs that
 * callback. So OK does whatever the last setup call stored: open the skill point purchase, open
 * the shop tab for the coin, run a caller's action, or nothing.
 */
using UnityEngine;
using System;


public class NoResourcesPopup : BaseDialog
{
    #region SerializeFiled    
    [SerializeField]
    private GameObject    NoChargeObj = null;
    [SerializeField]
    private GameObject    ChargeObj = null;
    [SerializeField]
    private GameObject    NoResourceObj = null;

    [SerializeField]
    private UITexture     NoChargeIcon = null;
    [SerializeField]
    private UILabel       NoChargeDesc = null;

    [SerializeField]
    private UITexture     ChargeIcon = null;
    [SerializeField]
    private UILabel       ChargeName = null;

    [SerializeField]
    private UITexture     NoResourceIcon = null;
    [SerializeField]
    private UILabel       NoResourceName = null;
    #endregion

    /// <summary>
    /// Item sub-category of the missing coin, stored by the coin SetItemData so that OpenShop can
    /// pick the matching shop tab.
    /// </summary>
    private int   CoinType;
    #region Action Callback
    /// <summary>
    /// Run by OnGoCharge; each setup method overwrites it, and a null value makes OK do nothing.
    /// </summary>
    public Action             OkCallback = null;
    #endregion

    public override EPopUpType  Type
    {
        get
        {
            return EPopUpType.NoResourcesPopup;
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
    
    public enum ChargeType
    {
        NoCharge,
        Charge,
        NoResource,
    }
    
    /// <summary>
    /// Sets up the skill point layout, and OK goes to OpenSpCharge. Only Charge fills the Charge
    /// widgets; every other type writes the NoCharge icon and description, which are visible only
    /// when the type is NoCharge.
    /// </summary>
    public void SetSpData(
        ChargeType type
        )
    {
        SetObjActive(type);
        OkCallback = OpenSpCharge;

        Texture2D tempAsset = ResourceLoader.LoadType<Texture2D>("Icon_SP", "image.assetbundle");

        if (type == ChargeType.Charge)
        {
            ChargeName.text     = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SkillPoint);

            if (tempAsset != null)
            {
                ChargeIcon.mainTexture = tempAsset;
            }
        }
        else
        {
            // The message is filled with the purchase limit read from the system variable
            // BuyCharacterstatMaxCount.
            NoChargeDesc.text   = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.CannotBuySkillPoint,UIHelp.UIHelper.GetSystemVariable(SystemVariable.BuyCharacterstatMaxCount));

            if (tempAsset != null)
            {
                NoChargeIcon.mainTexture = tempAsset;
            }
        }
    }
    /// <summary>
    /// Sets up a coin shortage layout for the first item whose sub-category equals coinType; when
    /// no item matches, the layout is switched but its icon and text keep their earlier values.
    /// </summary>
    public void SetItemData(
        int coinType,
        ChargeType type = ChargeType.Charge,
        Action OnOk = null
        )
    {
        SetObjActive(type);
        CoinType = coinType;

        if (OnOk != null)
        {
            // OnOk is assigned, replacing any callback left from an earlier setup on the same
            // instance, and OnClose is appended so it runs after OnOk.
            OkCallback = OnOk;
            OkCallback += OnClose;
        }
        else
        {
            // Without a caller action, OK opens the shop on the tab for this coin type.
            OkCallback = OpenShop;
        }

        l_Item tempItem = l_Item.List.Find(x => (int)x.SubCategory == coinType);

        if (tempItem != null)
        {
            string tempAssetBundleName  = tempItem.AssetName;
            Texture2D tempAsset         = ResourceLoader.LoadType<Texture2D>(tempAssetBundleName, "image.assetbundle");

            if (tempItem != null)
            {
                if (type == ChargeType.Charge)
                {
                    string tempName = LocalSwitch.GetLocalItemMessage(tempItem.Id).Name;

                    if (tempAsset != null)
                    {
                        ChargeIcon.mainTexture = tempAsset;
                    }

                    ChargeName.text = tempName;
                }
                else
                {


                    if (tempAsset != null)
                    {
                        NoChargeIcon.mainTexture = tempAsset;
                    }

                    NoChargeDesc.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NopointCharge);
                }
            }
        }
    }
    /// <summary>
    /// Sets up the material shortage layout from the given item. OK is cleared, so the button does
    /// nothing in this layout; a null item only switches the layout.
    /// </summary>
    public void SetItemData(
        l_Item materialItem,
        ChargeType type = ChargeType.NoResource)
    {
        SetObjActive(type);
        OkCallback = null;

        if (materialItem != null)
        {
            string tempAssetBundleName  = materialItem.AssetName;
            Texture2D tempAsset         = ResourceLoader.LoadType<Texture2D>(tempAssetBundleName, "image.assetbundle");

            if (materialItem != null)
            {
                string tempName = LocalSwitch.GetLocalItemMessage(materialItem.Id).Name;

                if (tempAsset != null)
                {
                    NoResourceIcon.mainTexture = tempAsset;
                }

                NoResourceName.text = tempName;
            }
        }
    }

    /// <summary>
    /// Activates exactly one of the three layout roots, the one matching type.
    /// </summary>
    private void SetObjActive(
        ChargeType type
        )
    {
        NoChargeObj.SetActive(type == ChargeType.NoCharge ? true : false);
        ChargeObj.SetActive(type == ChargeType.Charge ? true : false);
        NoResourceObj.SetActive(type == ChargeType.NoResource ? true : false);
    }

    /// <summary>
    /// Once the player's purchased stat points reach the limit, the popup switches itself to the
    /// NoCharge layout and stays open. OkCallback is still OpenSpCharge, so pressing OK again
    /// repeats the check. Otherwise it closes and opens the skill point purchase popup on the lobby
    /// scene UI fetched at index 0.
    /// </summary>
    private void OpenSpCharge()
    {
        if (Cache.Me.SelectedPlayer.PurchasedStatPoint >= UIHelp.UIHelper.GetSystemVariable(SystemVariable.BuyCharacterstatMaxCount))
        {
            SetSpData(ChargeType.NoCharge);
            return;
        }

        OnClose();

        var tempScene = Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0);

        tempScene.ShowPopUpType(EPopUpType.SkillPointBuyPopup, null);
    }
    /// <summary>
    /// Opens the shop on the tab mapped from CoinType, then closes this popup.
    /// </summary>
    private void OpenShop()
    {
        int tempTabIndex = ShopDataHelp.ShopDataHelper.GetShopTabIndex((ItemSubCategory)CoinType);
        ShopDataHelp.ShopDataHelper.OpenShop(tempTabIndex);
        OnClose();
    }

    #region OnButton
    public void OnGoCharge()
    {
        if (OkCallback != null)
        {
            OkCallback();
        }
    }
    #endregion
}
