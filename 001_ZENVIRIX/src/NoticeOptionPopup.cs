/*
 * Shows a message with a button set chosen by NoticeOptionType. That set is either a centered OK
 * alone, or an action button (OK, load, disconnect, log out or drop out) paired with Cancel.
 * Initialize hides every button, lets NoticeTypeSelect enable and wire the chosen ones, then
 * stores the callback that the action button triggers through OnPushButton.
 */
using System;

using UnityEngine;

public class NoticeOptionPopup : BaseDialog
{
    public UILabel Contents;

    public UIButton OKBtn;
    public UIButton CenterOKBtn;
    public UIButton CencelBtn;

    public UIButton LoadBtn;
    public UIButton DisConnectBtn;
    public UIButton LogOutBtn;
    public UIButton DropOutBtn;

    private Action OKCallback;

    public override EPopUpType Type
    {
        get { return EPopUpType.NoticeOptionPopup; }
    }

    public void Initialize(string contents, NoticeOptionType type, Action _callback)
    {
        OKBtn.gameObject.SetActive(false);
        CenterOKBtn.gameObject.SetActive(false);
        CencelBtn.gameObject.SetActive(false);

        LoadBtn.gameObject.SetActive(false);
        DisConnectBtn.gameObject.SetActive(false);
        LogOutBtn.gameObject.SetActive(false);
        DropOutBtn.gameObject.SetActive(false);

        NoticeTypeSelect(type);

        Contents.text = contents;
        OKCallback = _callback;
    }

    private void NoticeTypeSelect(NoticeOptionType type)
    {
        UIButton okButton = null;
        // This local shadows the field; this.CencelBtn below refers to the serialized button. It
        // stays null for the Ok type, which leaves Cancel hidden.
        UIButton CencelBtn = null;

        switch(type)
        {
            case NoticeOptionType.Ok:
                okButton = CenterOKBtn;
                break;
            
            case NoticeOptionType.Ok_Cencel:
                okButton = OKBtn;
                CencelBtn = this.CencelBtn;
                break;
            
            case NoticeOptionType.SocialLoad:
                okButton = LoadBtn;
                CencelBtn = this.CencelBtn;
                break;
            
            case NoticeOptionType.SocialDisConnect:
                okButton = DisConnectBtn;
                CencelBtn = this.CencelBtn;
                break;

            case NoticeOptionType.LogOut:
                okButton = LogOutBtn;
                CencelBtn = this.CencelBtn;
                break;

            case NoticeOptionType.DropOut:
                okButton = DropOutBtn;
                CencelBtn = this.CencelBtn;
                break;
        }
        
        // The action button runs OnPushButton, while Cancel runs the base close directly.
        // Cancelling therefore never invokes the stored callback.
        if (okButton != null)
        {
            okButton.gameObject.SetActive(true);
            okButton.onClick.Add(new EventDelegate(this.OnPushButton));
        }

        if (CencelBtn != null)
        {
            CencelBtn.gameObject.SetActive(true);
            CencelBtn.onClick.Add(new EventDelegate(base.OnClose));
        }

    }

    /// <summary>
    /// Runs the stored callback, if there is one, before closing, so the callback executes while
    /// the popup is still open.
    /// </summary>
    public void OnPushButton()
    {
        if(OKCallback != null)
        {
            OKCallback();
        }
        OnClose();
    }
}
