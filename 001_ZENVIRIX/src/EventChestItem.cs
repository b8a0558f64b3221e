/*
 * Draws one day of an attendance event: a numbered title, the reward item's icon and name, and one
 * of three buttons chosen by BTN_STATE. EventModule_Attendance passes the item, state, body type
 * and a click callback through SetData. The callback is held and run when the receive button is
 * pressed. Item textures are reloaded only when the item or its asset name changes.
 */
using UnityEngine;
using System;
using UIHelp;

public class EventChestItem : UIScrollListBase 
{
    /// <summary>
    /// HIDE shows none of the three buttons and also hides the title label.
    /// </summary>
    public enum BTN_STATE
    {
        ON,
        COMPLETE,
        READY,
        HIDE,
    }

    [SerializeField]
    private GameUITexture tex_Item;
    [SerializeField]
    private UILabel label_Title;
    [SerializeField]
    private UILabel label_ItemName;
    [SerializeField]
    private GameObject obj_OnBtn;
    [SerializeField]
    private GameObject obj_CompleteBtn;
    [SerializeField]
    private GameObject obj_ReadyBtn;

    private BodyType bodyType;
    private l_Item item;
    private Action eventAction;
    private EventModule_Attendance parentsPopup;
    private string textureName;
    private string alphaTextureName;

    public void SetData(EventModule_Attendance parents, vt_PlayerItem item, BTN_STATE state, BodyType bt, Action evtAction)
    {
        parentsPopup = parents;
        eventAction = evtAction;
        // bodyType must be stored before setting_ItemInfo runs, because that method uses it to
        // build the asset name.
        bodyType = bt;

        string dt = LocalSwitch.GetLocalEventUIString(13);
        // The day number is one-based, so the list item at index 0 is titled with 1.
        label_Title.text = string.Format(dt, (ListItem.Index + 1).ToString());

        setting_Button(state);
        setting_ItemInfo(item);
    }

    void setting_Button(BTN_STATE state)
    {   
        label_Title.gameObject.SetActive(state != BTN_STATE.HIDE);
        
        obj_OnBtn.SetActive(state == BTN_STATE.ON);
        obj_ReadyBtn.SetActive(state == BTN_STATE.READY);
        obj_CompleteBtn.SetActive(state == BTN_STATE.COMPLETE);
    }

    void setting_ItemInfo(vt_PlayerItem pItem)
    {
        // Skips all reloading when the row already shows this item id, so a different body type
        // alone does not change the icon.
        if (item != null && item.Id == pItem.ItemId)
        {
            return;
        }

        Texture2D tex = null;

        item = pItem.Item;
        // The {bodyType} placeholder in the asset name is replaced by the converted body type. The
        // alpha texture uses the same name with _a appended.
        string strAsset = item.AssetName.Replace("{bodyType}", UIHelper.ConvertBodyType(bodyType));

        if (textureName != strAsset)
        {
            textureName = strAsset;
            tex = ResourceLoader.LoadType<Texture2D>(textureName, "image.assetbundle");

            // If the load fails, the texture already on tex_Item stays in place.
            if (tex != null)
            {
                tex_Item.mainTexture = tex;
            }
        }

        if (alphaTextureName != strAsset + "_a")
        {
            alphaTextureName = strAsset + "_a";
            tex = ResourceLoader.LoadType<Texture2D>(alphaTextureName, "image.assetbundle");

            if (tex != null)
            {
                tex_Item.alphaTexture = tex;
            }
        }

        tex_Item.Update();

        label_ItemName.text = LocalSwitch.GetLocalItemMessage(item.Id).Name;
    }

    public void Click_Receive()
    {
        if (eventAction != null)
        {
            eventAction();
        }
    }
}
