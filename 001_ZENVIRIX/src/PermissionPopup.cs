/*
 * Explains the required permissions using texts from a caller-supplied message list and, on
 * confirm, requests them through AndroidHelper. Initialize must run first, since every label reads
 * the list by fixed indices 3 to 17. OnPermission runs one check at a time. If permission is still
 * missing after the system prompt, a follow-up popup offers an external web page or quitting the
 * app; if it is granted, IsComplate is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PermissionPopup : BaseDialog
{
    [SerializeField]
    private UILabel     Title;
    [SerializeField]
    private UILabel     Permission1Title;
    [SerializeField]
    private UILabel     Permission1Msg;
    [SerializeField]
    private UILabel     Permission1Tip;
    [SerializeField]
    private UILabel     Permission2Title;
    [SerializeField]
    private UILabel     Permission2Msg;
    [SerializeField]
    private UILabel     Permission2Tip;
    [SerializeField]
    private UILabel     Permission3Title;
    [SerializeField]
    private UILabel     Permission3Msg;
    [SerializeField]
    private UILabel     Permission3Tip;
    [SerializeField]
    private UILabel     OkLabel;

    private List<string>  uiMessegeList;
    
    /// <summary>
    /// Set to true once permission is confirmed; nothing in this class reads it.
    /// </summary>
    public bool IsComplate = false;

    /// <summary>
    /// Stops OnPermission from starting a second check while one is running. Only the follow-up
    /// popup's buttons clear it, so it stays set after a successful check.
    /// </summary>
    private bool checkingPermission = false;


    public override EPopUpType Type
    {
        get { return EPopUpType.PermissionPopup; }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        // Closing hides the dialog through OnHide rather than calling the base close.
        base.OnHide();
    }


    public void Initialize(List<string> _uiMessegeList)
    {
        uiMessegeList = _uiMessegeList;

        OkLabel.text = GetUIMessage(3);
        Title.text = GetUIMessage(4);

        Permission1Title.text = GetUIMessage(5);
        Permission1Msg.text = GetUIMessage(6);
        Permission1Tip.text = GetUIMessage(7);

        Permission2Title.text = GetUIMessage(8);
        Permission2Msg.text = GetUIMessage(9);
        Permission2Tip.text = GetUIMessage(10);
        
        Permission3Title.text = GetUIMessage(11);
        Permission3Msg.text = GetUIMessage(12);
        Permission3Tip.text = GetUIMessage(13);
    }

    
    public void OnPermission()
    {
        if(checkingPermission)
        {
            return;
        }
        checkingPermission = true;
        StartCoroutine(CheckPermission());
    }



    private IEnumerator CheckPermission()
    {
        if (!AndroidHelper.CheckEnablePermission())
        {
            AndroidHelper.RequestPermission();
        }

        // A short wait, then wait until focus returns from the system request before checking again.
        yield return new WaitForSeconds(0.3f);
        while (!Application.isFocused)
        {
            yield return null;
        }

        if (!AndroidHelper.CheckEnablePermission())
        {
            Popup_LabelOnlyPopup popup = null;

            popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(GetUIMessage(14), 
                                                    GetUIMessage(15),
                                                    E_BUTTONSTYLE.BUTTON_PERMISSION, E_LABELSTYLE.LABEL_ONLY, 
                                                    OnLinkButton,
                                                    OnCloseButton);

            popup.SetOkCancelButtonLabel(GetUIMessage(16), GetUIMessage(17));
        }
        else
        {
            IsComplate = true;
        }
    }

    /// <summary>
    /// Each entry is passed through StringUtilEx.Replace with a newline character before display.
    /// An index past the end of the list throws ArgumentOutOfRangeException.
    /// </summary>
    private string GetUIMessage(int index) { return StringUtilEx.Replace(uiMessegeList[index], '\n'); }
    private void OnCloseButton()
    {
        checkingPermission = false;
        // Declining ends the application.
        Application.Quit();
    }

    private void OnLinkButton()
    {
        checkingPermission = false;
        Application.OpenURL("http://forum.example/board/59598");
    }
}
