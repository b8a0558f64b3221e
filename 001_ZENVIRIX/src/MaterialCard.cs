/*
 * Shows one material in a list card: icon with an optional alpha mask, a rank background, the
 * name, a count with a dimmed overlay at zero, and a selection mark. The three Update methods each
 * set the item and redraw. They differ only in what they register: UpdateItemCard also sets the
 * selection mark and an item-id callback, and UpdateItemCard3 sets an item-object callback.
 * ClickMaterialCard invokes whichever callbacks are non-null. No Update method clears a callback
 * stored by another.
 */
using UnityEngine;
using System;
using UIHelp;

public class MaterialCard : UIScrollListBase 
{	
	[SerializeField] private UITexture _iconTexture;						// 하단 아이콘
	[SerializeField] private UITexture _bgTexture;							// 상단 직사각형
	[SerializeField] private GameObject _offSprite;							// 수량0 off일때 
	[SerializeField] private GameObject _checkSprite;						// 채크
	[SerializeField] private UILabel _itemNameLabel;						// 이름
	[SerializeField] private UILabel _itemCountLabel;						// 수량
	[SerializeField] private GameObject _selectObject;						// 선택(on/off)
	
	private vt_PlayerItem _playerItem;										// 넘어온 아이템 정보

	private Action<int> _ClickAfterAction;
	private Action<vt_PlayerItem> _ClickObjectAction;

	public UITexture GetIcon()
	{
		return _iconTexture;
	}

	public void UpdateItemCard2 (vt_PlayerItem playerItemInfo)
	{
		_playerItem = playerItemInfo;
		RefreshInfo();
	}

	public void UpdateItemCard3(vt_PlayerItem playerItemInfo, Action<vt_PlayerItem> clickAction)
	{
		_playerItem = playerItemInfo;
		RefreshInfo();

		_ClickObjectAction = clickAction;
	}
	
	//분해및 강화에서 카드 정보 갱신
	public void UpdateItemCard (vt_PlayerItem playerItemInfo, bool selected, Action<int> afterAction)
	{
		_playerItem = playerItemInfo;
		
		RefreshInfo();
		
		_selectObject.SetActive(selected);
		
		_ClickAfterAction = afterAction;
	}
	
	//데이터 갱신
	private void RefreshInfo()
	{
		SetIcon();
		SetCount();
	}
	
	//리소스를 받아와서 UI에 넣어줌.
	private void SetIcon()
	{
		Texture2D iconTexture = GetIconTexture();
		if(iconTexture != null)
		{		
			_iconTexture.mainTexture = iconTexture;
		}
		
		//알파를 블렌딩
		Texture2D iconTextureAlpha = GetIconTextureAlpha();
		// The mask is loaded under the asset name plus "_a" and applied only when the texture
		// widget is a GameUITexture.
		if (iconTextureAlpha != null && _iconTexture is GameUITexture)
		{
			GameUITexture game_UITexture = _iconTexture as GameUITexture;
			game_UITexture.alphaTexture = iconTextureAlpha;
		}

		// 뒷배경		
		Texture2D TextureBG = ResourceLoader.LoadType<Texture2D>(ItemInfoParser.GetWeaponRankTextureName(_playerItem.Item.Rank, Equip_BowItem.BowIconType.Small),
                "image.assetbundle");
		// The background is assigned only when the icon loaded, so a missing icon leaves both
		// textures as they were.
		if( iconTexture != null) _bgTexture.mainTexture = TextureBG;
		
		ItemMessage itemMsg = ItemMessage.GetItemMessage(_playerItem.Item.Id);
		_itemNameLabel.text = itemMsg.Name;
	}
	
	//갯수 체크 및 갱신.
	private void SetCount()
	{
		// A count of zero shows a plain "0" and the off overlay; any other count goes through the
		// localized format.
		if (_playerItem.Count == 0)
		{
			_itemCountLabel.text = "0";
			_offSprite.SetActive(true);
		}
		else
		{
			_itemCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustHowmuch, _playerItem.Count);
			_offSprite.SetActive(false);
		}
	}

	private Texture2D GetIconTexture()
	{
		return ResourceLoader.LoadType<Texture2D>(_playerItem.Item.AssetName, "image.assetbundle");
	}
	
	//알파 텍스쳐 가져옴
	private Texture2D GetIconTextureAlpha()
	{
		string clip_name = _playerItem.Item.AssetName + "_a";
		return ResourceLoader.LoadType<Texture2D>(clip_name, "image.assetbundle");
	}

	//절반이 짤린 상자 아이템 터치이벤트
	public void ClickMaterialCard()
	{
		if(_ClickAfterAction != null) _ClickAfterAction(_playerItem.ItemId);
		if(_ClickObjectAction != null) _ClickObjectAction(_playerItem);
	}
}
