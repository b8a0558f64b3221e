/*
 * Shows one selectable guild flag in the flag edit popup: OnSetItemData stores the popup and flag
 * id and loads the flag image, a click reports the id back to the popup, and OnSelected toggles
 * the highlight.
 */
using System;
using UnityEngine;

public class GuildFlagListItem : UIScrollListBase
{
    private GuildFlagEditPopup RootForm;
	public UITexture MarkTexture;
    public GameObject SelectObj;
    [NonSerialized]
    public int MarkIdx;

    void Awake()
    {
        SelectObj.SetActive(false);
    }
	void Start ()
	{
	}
	
	void Update ()
	{
	}

    public void OnSetItemData(GuildFlagEditPopup rootForm, l_GuildFlag flagInfo)
    {
        this.RootForm = rootForm;
        this.MarkIdx = flagInfo.Id;
        Texture2D texture = ResourceLoader.LoadType<Texture2D>(flagInfo.AssetName, "image.assetbundle");
        // The alpha texture is loaded only when the main flag image was found.
        if (texture != null)
        {
            MarkTexture.mainTexture = texture;
            UIHelp.UIHelper.LoadAlphaTexture(MarkTexture, flagInfo.AssetName, "image.assetbundle");
        }
    }

    public void OnClickMark()
    {
        RootForm.OnSelectMark(MarkIdx);
    }

    public void OnSelected(bool selected)
    {
        SelectObj.SetActive(selected);
    }
}
