/*
 * Shows one received mail in a dialog and lets the player delete it, reply to it or accept a guild
 * invite. UpdateInfo must run first. It stores the mail and the owning receive tab, fills the
 * date, sender, title and body labels by kind of mail, and picks the user or GM button set.
 * OnAction then branches on IsInviteGuildMail: it either accepts the invite or falls through to
 * OnReceiveMail, which opens the send dialog addressed to the sender. OnDeleteMail deletes the
 * stored mail, refreshes the tab's list on success and closes the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ReviewHelp;
using UIHelp;
using UnityEngine;

/// <summary>
/// 우편함 수신 팝업
/// </summary>
public class PostReceivePopUp : BaseDialog
{

    #region UI Variable
    public UILabel DateLabel;
    public UILabel TimeLabel;

    public UILabel NickNameLabel;
    public UILabel TitleLabel;

    public UILabel ReceivedEntry;

    [SerializeField]
    GameObject UserReceiveButton;
    [SerializeField]
    GameObject GMReceiveButton;

    /// <summary>
    /// Set true only by the guild-invite branch of UpdateInfo and false only by its plain-mail
    /// branch; the reward and raid branches leave the previous value in place.
    /// </summary>
    public bool IsInviteGuildMail = false;

    ///ActionLabel
    public UILabel ActionLabel;

    #endregion
    /// <summary>
    /// Both are assigned by UpdateInfo and read by the button handlers; rootTab gets the list
    /// refresh after a delete.
    /// </summary>
    vt_Mail mailInfo;
    PostBaseReceiveTab rootTab;

    #region Property
    public override EPopUpType Type
    {
        get { return EPopUpType.PostReceiveBox; }
    }

    #endregion

    #region Button Event

    public void OnDeleteMail()
    {
        // The dialog closes whether the delete succeeded or failed; only success asks the owning
        // tab to fetch the mail list again.
        MailRpcHelper.DeleteMail(mailInfo.MailId, delegate(Exception e)
        {
            if (e == null)
            {
                rootTab.RequestMailList();                
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }

            OnClose();
        });

        // Runs right after the request is issued, not inside the callback.
        InputManager.Instance.ResetEvent();
    }

    public void OnAction()
    {
        if (IsInviteGuildMail == true)
        {
            int guildId = 0;
            try
            {
                // For an invite mail, Contents carries the guild id as decimal text; when it
                // doesn't parse, guildId stays 0 and that value is still sent.
                guildId = Convert.ToInt32(mailInfo.Contents);
            }
            catch
            {
                //인지코드가 0인채로 넘겨지니 처리할거도 못하고.. ㅡㅡ
            }
            
            GuildRpcHelper.AcceptInvitedGuild(guildId, delegate (Exception e)
            {
                if (e == null)
                {
                    // On success the player's guild info is synced in a coroutine and a
                    // confirmation popup names the sender; its OK button is wired to OnDeleteMail,
                    // so confirming removes the invite mail and closes this dialog.
                    StartCoroutine(SyncGuild());

                    Popup_LabelOnlyPopup labelOnlyPopup =
                        UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as
                            Popup_LabelOnlyPopup;

                    labelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupJoinSuccessMail, mailInfo.SenderName));
                    labelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, OnDeleteMail);
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });
        }
        else
        {
            OnReceiveMail();
        }
    }

    IEnumerator SyncGuild()
    {
        yield return GuildRpcHelper.SyncMyGuildInfo(Cache.Me.SelectedPlayer.PlayerId);
    }

    public void OnReceiveMail()
    {
        // Opens the send dialog addressed to this mail's sender by name, account id and player id,
        // then closes this dialog; nothing happens if no mail is stored or the send dialog is not
        // a PostSendPopUp.
        if (mailInfo == null) return;

        var popupData = UIManager.BaseScene.ShowPopUpType(EPopUpType.PostSendBox) as PostSendPopUp;

        if (popupData == null) return;

        popupData.UpdateTargetInfo(mailInfo.SenderName, mailInfo.SenderAccountId, mailInfo.SenderPlayerId);
        InputManager.Instance.ResetEvent();
        OnClose();
    }
    #endregion

    public void UpdateInfo(bool IsGMReceive , vt_Mail data , PostBaseReceiveTab root)
    {
        // Both fields are stored before the null check, so a null mail clears the previous one and
        // leaves the labels and buttons untouched.
        mailInfo = data;
        rootTab = root;

        if (mailInfo == null)
        {
            return;
        }

        // Replace fills the localized date template with year, month and day, and the time
        // template with hour and minute only.
        DateLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.DATE_YMD).Replace(new Triplet<int, int, int>(data.CreateDt.Year, data.CreateDt.Month, data.CreateDt.Day));
        TimeLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.TIME_HMS).Replace(new Twin<int, int>(data.CreateDt.Hour, data.CreateDt.Minute));
        
        var mySenderName = data.SenderName;
        
        NickNameLabel.text = mySenderName;
                
        // Invite mail needs an exact match with the enum member's name, while a reward mail title
        // only has to start with the decimal value of one of three event message ids; TitleMaker
        // then formats both title and body.
        if (data.Title.Equals(UI_MESSAGE.GuildInviteTitle.ToString()))
        {
            IsInviteGuildMail = true;
            TitleLabel.text = LocalSwitch.GetLocalUIString(1105);
            ReceivedEntry.text = string.Format(LocalSwitch.GetLocalUIString(1269),data.SenderName);
            ActionLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildInviteMailAcceptButton);
        }
        else if (data.Title.StartsWith(((int)EVENT_UI_MESSAGE.MAIL_ITEM_SEND_TITLE).ToString()) || //보상지급
            data.Title.StartsWith(((int)EVENT_UI_MESSAGE.PARTY_CLEAR_MVP_REWARD_TITLE).ToString()) ||
            data.Title.StartsWith(((int)(EVENT_UI_MESSAGE.PARTY_CLEAR_LAST_ATTACK_REWARD_TITLE)).ToString())
            )
        {
            TitleLabel.text = Post_ReceivedItem.TitleMaker(data.Title);
            ReceivedEntry.text = Post_ReceivedItem.TitleMaker(data.Contents);
        }
        else if (IsGMReceive && data.Title.Equals(1622.ToString()))
        {
            int raidId = 0;
            int itemId = 0;
            try
            {
                string[] parts = data.Contents.Split(',');
                raidId = Convert.ToInt32(parts[0]);
                itemId = Convert.ToInt32(parts[1]);
            }
            catch (Exception)
            {
                //인지코드가 0인채로 넘겨지니 처리할거도 못하고.. ㅡㅡ
            }

            TitleLabel.text = LocalSwitch.GetLocalUIString(1622);
            ReceivedEntry.text = string.Format(LocalSwitch.GetLocalUIString(1623), LocalSwitch.GetLocalRaidMessage(raidId).Name, LocalSwitch.GetLocalItemMessage(itemId).Name);
            //소탕 보상 메일
        }
        else
        {
            IsInviteGuildMail = false;

            // PostSendPopUp.OnSendMail puts this decimal marker in place of an empty title, and
            // here it is shown as the localized no-subject text.
            if (data.Title.Equals(((int)SYSTEM_MESSAGE.MAIL_NO_SUBJECT).ToString()))
            {
                TitleLabel.text = LocalSwitch.GetLocalUIString((int)SYSTEM_MESSAGE.MAIL_NO_SUBJECT);
            }
            else
            {
                // Sender account id 0 marks a system mail, whose title and body are shown as sent;
                // a player's text goes through the chat bad-word filter.
                if (data.SenderAccountId == 0)//시스템이면
                {
                    TitleLabel.text = data.Title;
                }
                else
                    TitleLabel.text = Singleton<ChattingManager>.I.ConvertBadWord(data.Title);
            }

            ActionLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.PostReceiveBox_06);

            if (data.SenderAccountId == 0)//시스템이면
            {
                ReceivedEntry.text = data.Contents;
            }
            else
                ReceivedEntry.text = Singleton<ChattingManager>.I.ConvertBadWord(data.Contents);
            
        }

        // Exactly one of the two button sets is visible, chosen by the caller's GM flag.
        UserReceiveButton.SetActive(!IsGMReceive);
        GMReceiveButton.SetActive(IsGMReceive);

    }

}
