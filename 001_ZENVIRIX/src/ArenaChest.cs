/*
 * Shows an arena chest's icon from a table item and, optionally, a long-press tooltip for it. The
 * tooltip is static, so every chest shares it. It is created under the UI camera on the first long
 * press, and releasing any press on a chest hides it.
 */
using UnityEngine;

public class ArenaChest : UIScrollListBase
{
    public GameUITexture IconTexture;
    public ClickController _ClickController;
    public ToolTipController ToolTipPrefab;
    private static ToolTipController _ToolTip;

    vt_PlayerItem BoxPlayerItem;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void SetTexture(l_Item boxItem, bool toolTipOn = true)
    {
        // The colour and alpha textures come from the same bundle; the alpha texture's name is the
        // asset name with "_a" appended.
        IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(boxItem.AssetName, "image.assetbundle");
        IconTexture.alphaTexture = ResourceLoader.LoadType<Texture2D>(boxItem.AssetName +"_a", "image.assetbundle");
        // A count-1 item is built only to feed the tooltip.
        BoxPlayerItem = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, boxItem.Id, 1);

        if (toolTipOn) _ClickController.SetLongClick(BoxPlayerItem, LongClikc);
    }

    void LongClikc(object item, ItemCard card)
    {
        if (_ToolTip == null)
        {
            _ToolTip = Instantiate(ToolTipPrefab).GetComponent<ToolTipController>();
            _ToolTip.transform.parent = UIManager.BaseScene.uiCamera.transform;
            _ToolTip.transform.localScale = Vector3.one;
            _ToolTip.transform.localPosition = Vector3.zero;
        }
        if (_ToolTip != null) _ToolTip.SetToolTip((vt_PlayerItem)item, this.gameObject);
    }

    void OnPress(bool isPress)
    {
        // A release on any chest hides the shared tooltip, whichever chest opened it.
        if (_ToolTip != null && !isPress) _ToolTip.Active(false);
    }
}
