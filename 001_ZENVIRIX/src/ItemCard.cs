/*
 * Drives one inventory card widget that switches between a small and a big layout. UpdateItem
 * picks the layout, builds a BaseItem subclass for the item's category, hands it the active widget
 * set and item data, and wires the long-press tooltip. RefreshUI then hides every overlay, applies
 * the rank background and lets the subclass fill the icon and labels. GuideCardSetting adds an
 * empty-slot state, and the remaining public methods toggle single overlays on whichever widget
 * set is active. One tooltip instance is shared by all cards.
 */
using UnityEngine;
using System;
using UIHelp;

public class ItemCard : UIScrollListBase
{
	[SerializeField]
	BoxCollider						boxCollider;
	public SmallItem				SmallItems;
	public BigItem					BigItems;
	[SerializeField]
	ClickController					clickController;

	[SerializeField]
	ToolTipController				ToolTipPrefab;
	[System.NonSerialized]
	public Info						Infos = new Info();
    [System.NonSerialized]
	public vt_PlayerItem			PlayerItem;
	ItemCardSize					_ItemSize;
	[System.NonSerialized]
	public int						GroupId;
	/// <summary>
	/// Static, so every card reuses the one tooltip created by the first long press.
	/// </summary>
	static ToolTipController		_ToolTip;
	BaseItem						_baseItem;
	BodyType						_CardPlayerBodyType;

	bool				_SelectEff;
	private bool		_EnableDetailToolTip;
	private string		usePrestNotsale;
	private string		defaultNotsale;

	/// <summary>
	/// A short click is wired only when an item is set; SelectAction runs before the callback on
	/// each accepted click.
	/// </summary>
	public void SetClick(Click shortClick = null, bool selectEff = false)
	{
		if (PlayerItem != null) {	
			_SelectEff = false;
			clickController.SetClick(PlayerItem, this, shortClick, SelectAction);
		}
	}

	/// <summary>
	/// Long-click handler: it creates the shared tooltip on first use under the UI camera, then
	/// shows the plain or the detailed tooltip anchored to this card, depending on
	/// EnableDetailToolTip.
	/// </summary>
	void LongClikc(object item, ItemCard card)
	{
		if (_ToolTip == null)
		{
			_ToolTip				= Instantiate<ToolTipController>(ToolTipPrefab).GetComponent<ToolTipController>();
            _ToolTip.transform.parent = UIManager.BaseScene.uiCamera.transform;
			_ToolTip.transform.localScale = Vector3.one;
		}

		if (_ToolTip != null)
		{
            if (!_EnableDetailToolTip)
            {
                // The card size is passed as its enum number, 0 for small and 1 for big.
                _ToolTip.SetToolTip(PlayerItem, gameObject, (int)_ItemSize, ToolTipController.AlignSide.TopRight);
            }
            else {
                _ToolTip.SetToolTipItemDetail(gameObject, PlayerItem, _CardPlayerBodyType, (int)_ItemSize, ToolTipController.AlignSide.TopRight);
            }
		}
	}

	/// <summary>
	/// Releasing the press hides the shared tooltip, so it stays up only while the finger is held.
	/// </summary>
	void OnPress(bool isPress)
	{
		if (_ToolTip != null)
		{
			if (!isPress)
			{
				_ToolTip.Active(false);
			}
		}
	}

	public void CreateSetting(Transform parentTrans)
	{
		transform.parent			= parentTrans;
		transform.localRotation		= Quaternion.identity;
		transform.localPosition		= Vector3.zero;
		transform.localScale		= Vector3.one;
	}

	public void UpdateItem(ItemCardSize itemSize, vt_PlayerItem playerItem, bool ToolTipOn = true, BodyType bodyType = BodyType.None, int GroupID = 0)
	{
        // Passing the same item object again does nothing; call RefreshUI to redraw an unchanged
        // item.
        if (PlayerItem != null && PlayerItem == playerItem)
			return;
		GroupId					= GroupID;
		PlayerItem				= playerItem;

		_ItemSize				= itemSize;
        
		// BodyType.None falls back to the selected player's body type, which the armor and costume
		// icons use.
		if (bodyType == BodyType.None)
			_CardPlayerBodyType	= Cache.Me.SelectedPlayer.BodyType;
		else
			_CardPlayerBodyType	= bodyType;

		// Order matters: ObjectsSetting picks Infos, then ObjectConnecting copies Infos,
		// PlayerItem, _ItemSize and the body type into the new BaseItem, so all of them must be
		// set before that call.
		ObjectsSetting(itemSize);

		ObjectConnecting(playerItem.Item);

		// A category with no BaseItem logs an error and stops here, before the tooltip is wired
		// and the card is drawn.
		if (IsNullCheck())
			return;

		if (ToolTipOn)
			clickController.SetLongClick(PlayerItem, LongClikc);

		RefreshUI();
	}
	
	public void RefreshUI()
	{
		// Overlays are hidden first, so only what the subclass turns on in OnInit ends up visible.
		DefaultSetting();

		ItemBaseSetting();

		_baseItem.OnInit();
	}

	public void GuideCardSetting(ItemCardSize itemSize, vt_PlayerItem playerItem, Click callback)
	{
		// Empty.
		if (playerItem == null)
		{
			PlayerItem = null;

			// The layout is still chosen so Infos points at the right widget set before it is
			// reset.
			ObjectsSetting(itemSize);
			DefaultSetting();
			GuidCardBaseTextureSetting(false);
			ShowDetailTexture(false);
            clickController.SetClick(PlayerItem, this, null, null);
		}
		else
		{
			GuidCardBaseTextureSetting(true);

			// Tooltips are off for guide cards; the callback is wired as a short click instead.
			UpdateItem(itemSize, playerItem, false);
			SetClick(callback, false);
		}
	}

	public void ShowDetailTexture(bool active)
	{
		if (Infos.ViewDetail != null && Infos.ViewDetail.activeSelf != active)
			Infos.ViewDetail.SetActive(active);
	}

	void GuidCardBaseTextureSetting(bool isActive)
	{
		if (Infos == null)
			return;
		if (Infos.IconTexture != null && Infos.IconTexture.gameObject.activeSelf != isActive)
			NGUITools.SetActive(Infos.IconTexture.gameObject, isActive);

		if (Infos.BgTexture != null && isActive == false) {
            // The background arrives asynchronously through SetTexture; until then the previous
            // background stays.
            StartCoroutine(ResourceLoader.LoadTypeAsync<Texture2D>("Bg_SimpleSell_Normal", "image.assetbundle", SetTexture));
        }
	}
    void SetTexture(Texture2D texture) {
        Infos.BgTexture.mainTexture = texture;
    }

    private void SetNotSaleLabel(bool usePage)
    {
        // Both localized strings are fetched once and cached in fields.
        if (StringUtilEx.IsNullOrEmpty(usePrestNotsale))
        {
            usePrestNotsale = LocalSwitch.GetLocalUIString(1641);
        }

        if (StringUtilEx.IsNullOrEmpty(defaultNotsale))
        {
            defaultNotsale = LocalSwitch.GetLocalUIString(1434);
        }

        if(Infos.NotSaleLabel != null)
        {
            if (usePage)
            {
                Infos.NotSaleLabel.text = usePrestNotsale;
            }
            else
            {
                Infos.NotSaleLabel.text = defaultNotsale;
            }
        }
    }

	void DefaultSetting()
	{
        // Each overlay is deactivated only when it is active; GradeOnly belongs to the big layout,
        // so it is checked only for big cards.
        if (Infos.SelectObj.activeSelf)
            NGUITools.SetActive(Infos.SelectObj, false);

        if (Infos.GradeLabelObj.activeSelf)
            NGUITools.SetActive(Infos.GradeLabelObj, false);

        if (Infos.EnchantLabel.gameObject.activeSelf)
            NGUITools.SetActive(Infos.EnchantLabel.gameObject, false);

        if (Infos.CountLabel.gameObject.activeSelf)
            NGUITools.SetActive(Infos.CountLabel.gameObject, false);

        if (Infos.GradeLabel.gameObject.activeSelf)
            NGUITools.SetActive(Infos.GradeLabel.gameObject, false);

        if (Infos.LightFx.gameObject.activeSelf)
            NGUITools.SetActive(Infos.LightFx.gameObject, false);

        if (Infos.MultiSelectObj.activeSelf)
            NGUITools.SetActive(Infos.MultiSelectObj, false);

        if (Infos.DownMarkObj.activeSelf)
            NGUITools.SetActive(Infos.DownMarkObj, false);

        if (Infos.UpMarkObj.activeSelf)
            NGUITools.SetActive(Infos.UpMarkObj, false);

        if (Infos.NewObj.activeSelf)
            NGUITools.SetActive(Infos.NewObj, false);

        if (Infos.LockObj.activeSelf)
            NGUITools.SetActive(Infos.LockObj, false);

        if (Infos.SpecialReward_Parts_Label.gameObject.activeSelf)
            NGUITools.SetActive(Infos.SpecialReward_Parts_Label.gameObject, false);

        if (Infos.Quality.gameObject.activeSelf)
            NGUITools.SetActive(Infos.Quality.gameObject, false);

        if (Infos.NotSale.activeSelf)
            NGUITools.SetActive(Infos.NotSale, false);

        if (_ItemSize == ItemCardSize.Big && BigItems.GradeOnly.activeInHierarchy) 
            NGUITools.SetActive(BigItems.GradeOnly, false);
	}

	void ItemBaseSetting()
	{
		// Grade text is set here, but the label stays hidden unless a subclass activates it.
		Infos.GradeLabel.text				= UIHelper.GetGradeText(PlayerItem.Item.Rank);
		
        if (Infos.TierSprite.gameObject.activeInHierarchy)
		    NGUITools.SetActive(Infos.TierSprite.gameObject, false);

		// The background comes from the rank texture name for the small bow icon type, which is
		// used for every item category.
		Texture2D tex = ResourceLoader.LoadType<Texture2D>(ItemInfoParser.GetWeaponRankTextureName(PlayerItem.Item.Rank, Equip_BowItem.BowIconType.Small), "image.assetbundle");

		if (tex != null)
			Infos.BgTexture.mainTexture		= tex;
		else
			Debug.LogWarning("Item Texture Bg not found! Check it!");
	}

	private void SelectAction()
	{
	}


	bool IsNullCheck()
	{
		bool isNull = false;

		if (PlayerItem == null)
		{
			Debug.LogError("_PlayerItem is NULL!");
			isNull = true;
		}
		if (_baseItem == null)
		{
			Debug.LogError("_baseItem is NULL!");
			isNull = true;
		}


		return isNull;
	}

	void ObjectsSetting(ItemCardSize itemSize)
    {
		// The collider matches the layout: 110 by 110 for small, 165 by 195 for big.
		boxCollider.size					= (itemSize == ItemCardSize.Small) ? new Vector3(110, 110, 0)  : new Vector3(165, 195, 0);

		Infos								= (itemSize == ItemCardSize.Small) ? SmallItems.Infos : BigItems.Infos;

        // Exactly one of the two layout parents stays active.
        bool smallParentsActive = (itemSize == ItemCardSize.Small) ? true : false;

        if (SmallItems.Parent != null)
            SmallItems.Parent.SetActive(smallParentsActive);

        if (BigItems.Parent != null)
            BigItems.Parent.SetActive(!smallParentsActive);
	}

	void ObjectConnecting(l_Item item)
	{
		// Can be null; IsNullCheck catches that after this returns.
		_baseItem							= CreateBaseItemWith(item);
		if (_baseItem != null)
		{
			_baseItem.Infos					= Infos;
			_baseItem.BigItem				= BigItems;
			_baseItem.playerItem			= PlayerItem;
			_baseItem.CardSize				= _ItemSize;
			_baseItem.CardPlayerBodyType	= _CardPlayerBodyType;
		}
	}

	public static BaseItem CreateBaseItemWith(l_Item a_item)
    {
        BaseItem baseItem = null;

        // Etc items with one of the four box subcategories become BoxItem, Etc buffs become
        // BuffSkillItem and other Etc items become MaterialItem. The three material categories
        // share MaterialItem, None with subcategory None becomes BoxItem, and any other case
        // returns null.
        switch (a_item.MainCategory)
        {
            case ItemMainCategory.Vehicle:
                baseItem = new VehicleItem();
                break;
            case ItemMainCategory.Armor:
                baseItem = new ArmorItem();
                break;
            case ItemMainCategory.Weapon:
                baseItem = new WeaponItem();
                break;
            case ItemMainCategory.Etc:           
                    if (a_item.SubCategory == ItemSubCategory.FreeBox || a_item.SubCategory == ItemSubCategory.RandomBox || a_item.SubCategory == ItemSubCategory.ArenaBox || a_item.SubCategory == ItemSubCategory.AllGiveBox)
                {
                    baseItem = new BoxItem();
                    }
                    else if (a_item.SubCategory == ItemSubCategory.Buff)
                    {
                        baseItem = new BuffSkillItem();
                    }
                    else
                    {
                        baseItem = new MaterialItem();
                    }

                    break;
            case ItemMainCategory.Money:
                baseItem = new GoodsItem();
                break;
            case ItemMainCategory.Costume:
                baseItem = new CostumeItem();
                break;
            case ItemMainCategory.WeaponMaterial:
                baseItem = new MaterialItem();
                break;
            case ItemMainCategory.ItemMaterial:
                baseItem = new MaterialItem();
                break;
            case ItemMainCategory.VehicleMaterial:
                baseItem = new MaterialItem();
                break;
            case ItemMainCategory.None:
                    if(a_item.SubCategory == ItemSubCategory.None)
                    {
                        baseItem = new BoxItem();
                    }
                
                break;
            default:
                break;
        }

		return baseItem;
	}

	public Transform GetEffectTrans()
	{
		return Infos.EffectFxTrans;
	}

	/// <summary>
	/// Same as ColliderActive; disabling the collider stops NGUI clicks and presses on the card.
	/// </summary>
	public void SetActiveCollider(bool active) { ColliderActive(active); }

	public void ColliderActive(bool active)
	{
		boxCollider.enabled				= active;
	}

	public void LockActive(bool active)
	{
		NGUITools.SetActive(Infos.LockObj, active);
	}

	public void NewActive(bool active)
	{
		NGUITools.SetActive(Infos.NewObj, active);
	}

	public void SelectActive(bool active)
	{
		NGUITools.SetActive(Infos.SelectObj, active);
	}

	public void MultiCheckActive(bool active)
	{
		NGUITools.SetActive(Infos.MultiSelectObj, active);
	}

	public void CheckSpecialReward(bool active)
	{
		NGUITools.SetActive(Infos.SpecialReward_Parts_Label.gameObject, active);
	}

	public void UpMarkActive(bool active)
	{
		NGUITools.SetActive(Infos.UpMarkObj, active);
	}

	public void DownMarkActive(bool active)
	{
		NGUITools.SetActive(Infos.DownMarkObj, active);
	}

	public void NotSaleActive(bool active)
	{
		NGUITools.SetActive(Infos.NotSale, active);
	}

	public void MarkDeActive()
	{
		NGUITools.SetActive(Infos.UpMarkObj, false);
		NGUITools.SetActive(Infos.DownMarkObj, false);
	}

	/// <summary>
	/// Shows exactly one arrow: true shows the up mark, false the down mark.
	/// </summary>
	public void MarkActive(bool active)
	{
		NGUITools.SetActive(Infos.UpMarkObj, active);
		NGUITools.SetActive(Infos.DownMarkObj, !active);
	}
    public void EnableDetailToolTip(bool enable) {
        _EnableDetailToolTip = enable;
    }

	public void LightFxPlay()
	{
		// Activated and rewound so the sprite animation plays from its first frame; the next
		// RefreshUI hides it again.
		Infos.LightFx.gameObject.SetActive(true);

		Infos.LightFx.ResetToBeginning();
	}

    public void PresetActive(int page) {
        // A page of -1 or lower hides the preset badge; pages count from 0, so page 0 shows "1".
        NGUITools.SetActive(Infos.PresetObj, page > -1);
        if(Infos.PresetLabel != null && page > -1) {
            Infos.PresetLabel.text = (page + 1).ToString();
        }
    }

	#region [Class]
	[System.Serializable]
	public class SmallItem
	{
		public GameObject Parent;
		public Info Infos;
	}

	[System.Serializable]
	public class BigItem
	{
		public GameObject Parent;
		public Info Infos;
		public GameObject GradeOnly;
	}

	[System.Serializable]
	public class Info
	{
		public UITexture	IconTexture;
		public UITexture	BgTexture;
		public UISprite		TierSprite;
		public GameObject	SelectObj;
		public GameObject	GradeLabelObj;
		public GameObject	LockObj;
		public UILabel		EnchantLabel;
		public UILabel		CountLabel;
		public UILabel		GradeLabel;
		public UILabel		NameLabel;
		public UISpriteAnimation LightFx;
		public GameObject	NewObj;
		public GameObject UpMarkObj;
		public GameObject DownMarkObj;
		public GameObject	MultiSelectObj;
		public UILabel		SpecialReward_Parts_Label;
		public Transform	EffectFxTrans;
		public GameUITexture Quality;
        public GameObject NotSale;
        public UILabel NotSaleLabel;
        public GameObject     ViewDetail;
        public GameObject PresetObj;
        public UILabel PresetLabel;
	}

	/// <summary>
	/// These values double as the int size passed to the tooltip.
	/// </summary>
	public enum ItemCardSize
	{
		Small = 0,
		Big
	}
	#endregion
}
