/*
 * Shows a friend-related notice with a title, message and nickname, built either from raw strings
 * or from a ContentsErrorCode mapped to localized text. Set always switches to the one-button
 * layout. AddFunc1 or AddFunc2, called after Set, switches to the two-button layout and stores a
 * confirm callback along with the friend candidate or friend it applies to. OnOK runs the stored
 * callbacks; for an already-invited error it first reloads the invite list to find the candidate
 * by the nickname shown. closeFunc runs on every close, before the base close.
 */
using System;
using System.Linq;

using UnityEngine;

using UIHelp;

public class NoticeFriendPopup : BaseDialog
{
    public UILabel titleLabel;
    public UILabel msgLabel;
    public UILabel nickNameLabel;
    public UILabel buttonTextLabel;

    public UIButton[] buttons;

    public Action closeFunc;

    private Action<FriendCandidate> eventOkFunc1;
    private Action<vv_Friend> eventOkFunc2;

    private FriendCandidate cachedFriendCandidate;
    private vv_Friend cachedFriend;
    /// <summary>
    /// Stays UnKnownError unless the error-code overload of Set is used. OnOK reads it to decide
    /// whether to re-fetch the candidate.
    /// </summary>
    private ContentsErrorCode errorCode = ContentsErrorCode.UnKnownError;

    public override EPopUpType Type
    {
        get { return EPopUpType.NoticeFriendPopup; }
    }

    public override void OnClose()
    {
        if(null != closeFunc)
            closeFunc();
        
        base.OnClose();
    }

    /// <summary>
    /// Enables buttons 1 and 2 and hides button 0, the reverse of what Set does. It must therefore
    /// run after Set, or Set will hide these buttons again.
    /// </summary>
    public void AddFunc1(Action<FriendCandidate> okFunc, FriendCandidate candidate)
    {
        eventOkFunc1 = okFunc;
        cachedFriendCandidate = candidate;

        buttons[1].gameObject.SetActive(true);
        buttons[2].gameObject.SetActive(true);

        buttons[0].gameObject.SetActive(false);
    }

    public void AddFunc2(Action<vv_Friend> okFunc, vv_Friend friend)
    {
        eventOkFunc2 = okFunc;
        cachedFriend = friend;

        buttons[1].gameObject.SetActive(true);
        buttons[2].gameObject.SetActive(true);

        buttons[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// A null or empty title falls back to a localized default. Button 0 is shown alone here;
    /// AddFunc1 and AddFunc2 replace that layout.
    /// </summary>
    public void Set(string title, string msg, string nickName, string buttonText = "")
    {
        if(StringUtilEx.IsNullOrEmpty(title)) title = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01);

        titleLabel.text = title;
        msgLabel.text = msg;
        nickNameLabel.text = nickName;
        buttonTextLabel.text = buttonText;

        buttons[0].gameObject.SetActive(true);
        buttons[1].gameObject.SetActive(false);
        buttons[2].gameObject.SetActive(false);
    }

    public void Set(ContentsErrorCode friendErrorCode, string nickName)
    {
        string title = string.Empty;
        string msg = string.Empty;
        string buttonText = string.Empty;

        errorCode = friendErrorCode;

        // Title and button text stay empty unless a case sets them, so most codes end up with the
        // default title from the string overload. The two list-full codes share one title and one
        // message.
        switch(errorCode)
        {
            case ContentsErrorCode.FriendDoesNotExist:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_09);
                break;

            case ContentsErrorCode.AlreadyFriendship:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_05);
                break;

            case ContentsErrorCode.DoneRequestFriendship:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_10);
                break;

            case ContentsErrorCode.AlreadyInvitedByPlayer:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_11);
                buttonText = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_12);
                break;

            case ContentsErrorCode.TargetUserFriendListFull:
            case ContentsErrorCode.NotEnoughOppositeFriendList:
                title = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Title_03);
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_06);
                break;

            case ContentsErrorCode.NotEnoughMyFriendList:
                title = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Title_01);
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_07);
                break;

            case ContentsErrorCode.CantRequestFriendshipToMyself:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_13);
                break;

            case ContentsErrorCode.CantSearchMyself:
                msg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_14);
                break;

            default:
                // Codes with no case of their own show the enum member name as the message.
                msg = errorCode.ToString();
                break;
        }

        Set(title, msg, nickName, buttonText);
    }

    public override void Show()
    {
        base.Show();
    }

    public void OnOK()
    {
        if (null != eventOkFunc1)
        {
            if (errorCode == ContentsErrorCode.AlreadyInvitedByPlayer)
            {
                int from = 0;
                // The invite list is requested for indices from 0 up to the configured
                // RequestFriendsCount.
                int to = l_SystemVariable.GetData<int>("RequestFriendsCount");

                FriendRpcHelper.GetFriendInviteList(from, to, (r, e) =>
                {
                    if(null == e)
                    {
                        // The candidate is matched by the nickname label's text. If nothing
                        // matches, the callback is not invoked.
                        cachedFriendCandidate = r.Find(x => x.Player.PlayerName == nickNameLabel.text);

                        if(null != cachedFriendCandidate)
                            eventOkFunc1(cachedFriendCandidate);
                    }
                    else RpcExceptionHandling.ShowCommonPopup(e, null);
                });
            }
            else
            {
                eventOkFunc1(cachedFriendCandidate);
            }
        }

        // This runs independently of the branch above, so if both callbacks are set, both run.
        if(null != eventOkFunc2) eventOkFunc2(cachedFriend);
    }
}
