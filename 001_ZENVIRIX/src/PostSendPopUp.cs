/*
 * Composes and sends a mail to the player set by UpdateTargetInfo, then closes. OnSendMail reads
 * the label texts, not the inputs. It replaces a blank title with the no-subject marker and
 * refuses an empty body. It sends by ids when a player id was given, otherwise by the displayed
 * character name, and RpcEndCallback reports the outcome.
 */
using System;
using UnityEngine;


public class PostSendPopUp : BaseDialog {

    public UILabel CharacterNameLabel;
    public UILabel TitleLabel;
    public UILabel SubStanceLabel;
    public UIInput TitleInput;
    public UIInput SubStanceInput;
    public override EPopUpType Type
    {
        get { return EPopUpType.PostSendBox; }
    }

    // TargetName
    // Title
    // Content
    private long playerId;
    private long accountId;
    public override void Show()
    {
        base.Show();
        // Copies the labels' current text into the inputs' default text each time the dialog
        // opens.
        TitleInput.defaultText = TitleLabel.text;
        SubStanceInput.defaultText = SubStanceLabel.text;
    }

    public void UpdateTargetInfo(string _playerName, long _accountId = 0, long _playerId = 0)
    {
        CharacterNameLabel.text = _playerName;        
        accountId = _accountId;
        playerId = _playerId;
    }

    public void OnSendMail()
    {
        var title = TitleLabel.text;

        // A blank title, or one equal to UI string 21, is sent as the decimal MAIL_NO_SUBJECT
        // value, which PostReceivePopUp turns back into localized text.
        if(title.IsNullOrEmpty() || title == LocalSwitch.GetLocalUIString(21))
        {
            title = ((int)SYSTEM_MESSAGE.MAIL_NO_SUBJECT).ToString();
        }
        
        // content 비어있는지 검사
        if (SubStanceLabel.text.IsNullOrEmpty() || SubStanceLabel.text == LocalSwitch.GetLocalUIString(768))
        {
            // A blank body, or one equal to UI string 768, shows a popup and sends nothing.
            UIManager.I.ShowLabelOnlyPopup(string.Empty,
                LocalSwitch.GetLocalUIString(768), E_BUTTONSTYLE.BUTTON_SYSTEM);

            return;
        }

        if (playerId != 0) // 발신자 아이디가 있는 경우(쪽지보내기를 통해 들어온 경우)
        {
            MailRpcHelper.WriteMail(accountId, playerId, title, SubStanceLabel.text, RpcEndCallback);
        }
        else // 발신자 아이디가 0인 경우(PlayerName을 통해 들어온 경우)
        {
            MailRpcHelper.WriteMail2(CharacterNameLabel.text, title, SubStanceLabel.text, RpcEndCallback);
        }
    }

    void RpcEndCallback(Exception e)
    {
        if (e != null)
        {
            RpcExceptionHandling.ShowCommonPopup(e);
        }
        else
        {
            SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Toast_MailSend));
        }
        
        // Input is reset and the dialog closes on both success and failure.
        InputManager.Instance.ResetEvent();        
        OnClose();
    }
}
