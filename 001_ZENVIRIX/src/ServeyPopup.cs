/*
 * Fills its label with the item named by the ServeyRewardItemId system variable and the
 * ServeyRewardItemCount amount; OnServey opens the URL from AppConfig.GetReviewURL, the same one
 * ReviewPopup opens for a bad answer.
 */
using System;
using UIHelp;
using UnityEngine;

public class ServeyPopup : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.ServeyPopup; } }

    [SerializeField]
    UILabel ItemLabel;

    public override void Show()
    {
        base.Show();
        SetData();
    }    

    void SetData()
    {
        int itemId = UIHelper.GetSystemVariable(SystemVariable.ServeyRewardItemId);
        int itemCount = UIHelper.GetSystemVariable(SystemVariable.ServeyRewardItemCount);
        ItemMessage itemMessage = LocalSwitch.GetLocalItemMessage(itemId);

        // The item name and count fill the localized ServeyItemName template.
        ItemLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ServeyItemName, itemMessage.Name, itemCount);
    }

    public void OnServey()
    {
        string url = AppConfig.GetReviewURL();

        Application.OpenURL(url);
    }
}
