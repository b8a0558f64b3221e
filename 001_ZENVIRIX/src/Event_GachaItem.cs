/*
 * One selectable option of a gacha event, with a multiplier label, a price label and icons, drawn
 * in a selected or an unselected style. SetData stores every value, then applies the effect
 * objects, textures and labels in turn. Every serialized reference is null-checked, so a prefab
 * may leave any of them unset. A click hands the stored index back to the request callback.
 */
using UnityEngine;
using System;

public class Event_GachaItem : MonoBehaviour 
{
	[SerializeField]
	private UILabel lable_Mutiple;
	[SerializeField]
	private UILabel label_Money;
	[SerializeField]
	private GameUITexture tex_Icon;
	[SerializeField]
	private GameUITexture tex_OffIcon;
	[SerializeField]
	private GameUITexture tex_MoneyIcon;
	[SerializeField]
	private GameObject obj_Selected;
	[SerializeField]
	private GameObject obj_Unselected;

	private bool _isSelected;
	private int _index;
    private int _multiple;
    private long _moneyCount;
	private string _moneyName;
	private string _iconName;
	private string _multipleMsg;
	private Action<int> _requestFunc;
	
	public void SetData(Action<int> requestCallback, string multipleMsg, int index, int multiple, long moneyCount, string moneyName, string iconName, bool isEffect = true)
	{
		_index = index;
		_multiple = multiple;
		_moneyCount = moneyCount;
		_moneyName = moneyName;
		_iconName = iconName;
		// isEffect sets the selected state and defaults to true.
		_isSelected = isEffect;
		_multipleMsg = multipleMsg;
		_requestFunc = requestCallback;

		setting_Effect();		
		setting_Texture();
		setting_Label();
	}

	void setting_Effect()
	{
		if(obj_Selected != null && obj_Selected.activeSelf != _isSelected)
		{
			obj_Selected.SetActive(_isSelected);
		}

		if(obj_Unselected != null && obj_Unselected.activeSelf != !_isSelected)
		{
			obj_Unselected.SetActive(!_isSelected);
		}
	}

    void setting_Texture()
    {
	   // Only one of the two icons gets the texture: tex_Icon when selected, tex_OffIcon when not.
	   // Both load the icon and its _a alpha texture. An empty icon name loads nothing and leaves
	   // any earlier texture in place.
	   if(tex_Icon != null && _isSelected && !string.IsNullOrEmpty(_iconName))
	   {
			tex_Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(_iconName, "image.assetbundle");
            tex_Icon.alphaTexture = ResourceLoader.LoadType<Texture2D>(_iconName + "_a", "image.assetbundle");
	   }

        if(tex_OffIcon != null && !_isSelected && !string.IsNullOrEmpty(_iconName))
        {
        	tex_OffIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(_iconName, "image.assetbundle");
            tex_OffIcon.alphaTexture = ResourceLoader.LoadType<Texture2D>(_iconName + "_a", "image.assetbundle");
        }

		if(tex_MoneyIcon != null && !string.IsNullOrEmpty(_moneyName))
        {
        	tex_MoneyIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(_moneyName, "image.assetbundle");
            tex_MoneyIcon.alphaTexture = ResourceLoader.LoadType<Texture2D>(_moneyName + "_a", "image.assetbundle");
        }
    }    

	void setting_Label()
    {
		if(lable_Mutiple != null)
		{
			// _multipleMsg is a format string that receives the multiplier as its only argument.
			lable_Mutiple.text = string.Format(_multipleMsg, _multiple);
		}
		
		if(label_Money != null)
		{
			// The n0 format adds group separators and no decimals, so 12500 becomes 12,500 under
			// an English culture.
			label_Money.text = _moneyCount.ToString("n0");
		}
    }
	
	public void Click_EventRequest()
	{
		// Passes back the index set in SetData, so the caller knows which option was picked.
		if(_requestFunc != null)
			_requestFunc(_index);
	}
}
