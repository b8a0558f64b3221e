/*
 * Asks the player for a review and records the answer. Show sets the button layout from the first
 * extra entry. OnGood and OnBad both store the ReviewPopup extra as Active and then open a URL,
 * and OnClose runs the optional callback after the base close.
 */
using System;
using UnityEngine;
using ReviewHelp;

public class ReviewPopup : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.ReviewPopup; } }

    const string cKey = "ReviewPopupEnable";

    const int cTrue = 1;
    const int cFalse = 0;
    [SerializeField]
    GameObject CloseBtn;

    [SerializeField]
    GameObject LaterBtn;

    Action Callback;

    public override void Show()
    {
        base.Show();
        ButtonSetting();
    }

    public void ButtonSetting(Action callback = null)
    {
        // Show calls this with no argument, so each show clears the callback unless ButtonSetting
        // is called again with one.
        Callback = callback;

        // Needs a non-empty ExtraList: a Victory entry shows the close button, and any other entry
        // shows the later button instead.
        bool isEnd = Cache.Me.ExtraList[0].ExtraId == (int)ReviewHelper.eExtraId.Victory ? true : false;

        NGUITools.SetActive(CloseBtn, isEnd);
        NGUITools.SetActive(LaterBtn, !isEnd);
    }

    void OpenReviewUrl()
    {
        string url = AppConfig.GetReviewURL();

        Application.OpenURL(url);
    }

    public void OnGood()
    {
        // The URL opens and the dialog closes even when the request reports an exception; the good
        // answer goes to the store URL from system variables, the bad one to AppConfig's review
        // URL.
        CharacterRpcHelper.SetExtraAction((int)ReviewHelper.eExtraId.ReviewPopup, (int)ReviewHelper.eStat.Active, delegate(Exception exception)
        {
            Debug.Log("Connect google market.");

            string url = string.Empty;

            url = l_SystemVariable.GetData<string>(SystemVariable.StoreURL);

            Application.OpenURL(url);
            OnClose();
        });
    }

    public void OnBad()
    {
        CharacterRpcHelper.SetExtraAction((int)ReviewHelper.eExtraId.ReviewPopup, (int)ReviewHelper.eStat.Active, delegate(Exception exception)
        {
            OpenReviewUrl();
            OnClose();
        });
    }

    public void OnLater()
    {
        OnClose();
    }

    public void OnEndClose()
    {
        OnClose();
    }

    public override void OnClose()
    {
        base.OnClose();
        if (Callback != null)
        {
            Callback();
        }
    }
}
