/*
 * Shows the contents of a gacha box as a scrolling list of large item cards, with buttons to
 * return to the parent module or open a probability web page for the box. SetData only builds the
 * item list and raises a flag. The next Update sees the flag and fills the scroll view once, so
 * the list is drawn a frame after the data arrives.
 */
using UnityEngine;
using UIHelp;
using System.Collections.Generic;

public class Event_GachaDetailView : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel2 scroll;
    private bool isSetting = false;
    private int boxItemId;

    private EventModule_Gacha2 parentModule;

    List<vt_PlayerItem> playerItems = new List<vt_PlayerItem>();

    void Update()
    {
        if (isSetting)
        {
            // The flag is cleared before building, so the scroll view is filled once per SetData
            // call.
            isSetting = false;
            setting_ScrollView();
        }
    }

    public void SetData(EventModule_Gacha2 parent, List<l_ItemGroup> igs, int itemId)
    {
        isSetting = true;
        boxItemId = itemId;
        parentModule = parent;

        // Items are built again on every call, so a later SetData shows the new box's contents.
        playerItems = new List<vt_PlayerItem>();

        vt_PlayerItem item;
        for (int i = 0; i < igs.Count; i++)
        {
            // Each item is created under the account id from its group row's item id and count.
            item = vt_PlayerItem.CreateItem(Cache.Me.Account.AccountId, igs[i].ItemID, igs[i].Count, false);
            playerItems.Add(item);
        }
    }

    void setting_ScrollView()
    {
        if (scroll == null)
        {
            return;
        }

        BodyType nowBodyType = Cache.Me.SelectedPlayer.BodyType;
        ItemCard itemCard = null;

        // Init receives the item count and a callback that fills each visible slot by index from
        // playerItems, using the body type read just before.
        scroll.Init(playerItems.Count, delegate (UIListItem item, int index)
        {
            itemCard = item.Target.GetComponent<ItemCard>();
            itemCard.UpdateItem(ItemCard.ItemCardSize.Big, playerItems[index], false, nowBodyType);
        }, null);

        // The list returns to its starting position after every refill.
        scroll.ResetPosition();
    }

	public void Click_Return()
    {
        if (parentModule != null)
        {
            parentModule.SetInfoObject(true);
        }

		gameObject.SetActive(false);
	}

    public void Click_Probability()
    {
        string strURL = l_SystemVariable.GetData<string>("ProbabilityExpose");
        // The URL template from the system variables is filled with a language code and the box
        // item id, then opened in a popup's web view.
        strURL = string.Format(strURL, LocalSwitch.AsGachaUrltLang(), boxItemId);

        ContractCanclePopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ContractCanclePopup) as ContractCanclePopup;
        popup.ShowWebView(strURL);
    }
}
