/*
 * Sizes and fills a simplified item card. UpdateItem resizes the widget and textures, then builds
 * the item-specific BaseItem through ItemCard.CreateBaseItemWith and passes it this card, the
 * player item and a body type. When that succeeds, it loads the rank background and calls the
 * BaseItem's OnInit. Size and position are recomputed from the values captured in Awake, so
 * repeated updates do not add up.
 */
using System;
using UnityEngine;

public class ItemCardSimple : MonoBehaviour
{
	private int m_curSize;

	private int m_originalSize;

	public UITexture IconTexture;

	public UITexture BgTexture;

	[NonSerialized]
	public vt_PlayerItem PlayerItem;

	private BaseItem _baseItem;

	private BodyType _CardPlayerBodyType;

	private UIWidget myWidget;

	private Vector2 orgPos;

	private void Awake()
	{
		this.m_originalSize = this.IconTexture.width;
		this.m_curSize = this.m_originalSize;
		this.orgPos = this.transform.localPosition;
		this.myWidget = base.GetComponent<UIWidget>();
	}

	/// <summary>
	/// Returns at once when the same player item object is already shown. A default bodyType means
	/// the selected player's body type is used instead.
	/// </summary>
	public void UpdateItem(int a_itemSize, vt_PlayerItem playerItem, BodyType bodyType = default(BodyType))
	{
		if (this.PlayerItem != null && this.PlayerItem == playerItem)
		{
			return;
		}
		this.PlayerItem = playerItem;
		if (bodyType == default(BodyType))
		{
			this._CardPlayerBodyType = Cache.Me.SelectedPlayer.BodyType;
		}
		else
		{
			this._CardPlayerBodyType = bodyType;
		}
		this.ObjectsSetting(a_itemSize);
		this.ObjectConnecting(playerItem.Item);
		if (this.PlayerItem == null)
		{
			Debug.LogError("_PlayerItem is NULL!");
		}
		else if (this._baseItem == null)
		{
			Debug.LogError("_baseItem is NULL!");
		}
		else
		{
			this.RefreshUI();
		}
	}

	public void RefreshUI()
	{
		this.ItemBaseSetting();
		this._baseItem.OnInit();
	}

	/// <summary>
	/// The background is chosen by the item's rank. If the texture cannot be loaded, the previous
	/// one stays in place.
	/// </summary>
	private void ItemBaseSetting()
	{
		Texture2D texture = ResourceLoader.LoadType<Texture2D>(ItemInfoParser.GetWeaponRankTextureName(this.PlayerItem.Item.Rank, Equip_BowItem.BowIconType.Small), "image.assetbundle");
		if (null != texture)
		{
			this.BgTexture.mainTexture = texture;
		}
		else
		{
			Debug.LogWarning("Item Texture Bg not found! Check it!");
		}
	}

	/// <summary>
	/// The icon is 95% of the card, so 100 gives 95. The card moves from its Awake position by half
	/// its size on both axes, using integer division, so a size of 101 shifts it by 50.
	/// </summary>
	private void ObjectsSetting(int a_itemSize)
	{
		this.m_curSize = a_itemSize;
		this.myWidget.SetDimensions(a_itemSize, a_itemSize);
		this.BgTexture.SetDimensions(a_itemSize, a_itemSize);
		this.IconTexture.SetDimensions((int)(a_itemSize * 0.95f), (int)(a_itemSize * 0.95f));
		base.transform.localPosition = new Vector3(this.orgPos.x + a_itemSize / 2, this.orgPos.y + a_itemSize / 2, 0f);
	}

	private void ObjectConnecting(l_Item item)
	{
		this._baseItem = ItemCard.CreateBaseItemWith(item);
		if (this._baseItem != null)
		{
			this._baseItem.Simplize(this, this.PlayerItem, this._CardPlayerBodyType);
		}
	}
}
