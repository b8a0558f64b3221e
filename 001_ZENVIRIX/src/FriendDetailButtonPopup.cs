/*
 * Button popup for one friend in the friend list. Initialized must run first, since it stores both
 * the list tab that performs the remove, gift and detail actions and the friend data every button
 * reads. Each action hands the friend to that tab and closes the popup.
 */
using UnityEngine;

public class FriendDetailButtonPopup : BaseDialog
{
    [SerializeField]
    private GameObject giftBtnObj;

    [SerializeField]
    private GameObject timeObj;

    [SerializeField]
    private UILabel timeLimitLabel;


    private int ranking;
    private FriendPresence data;

    private FriendListTab rootHandler;


    public override EPopUpType Type { get { return EPopUpType.FriendDetailButtonPopup; } }
    
    public void Initialized( FriendListTab root, FriendPresence obj )
    {
        rootHandler = root;
        data = obj;
        
        buttonSetting();
    }

    private void buttonSetting()
    {
        int GiftsForFriendsCooltime =   l_SystemVariable.GetData<int>( "GiftsForFriendsCooltime" );
        System.DateTime now = UIHelp.UIHelper.GetNowServerTime();

        // The gift button appears only after the cooldown since the last gift has passed, and
        // until then the remaining hours are shown. With a 24 hour cooldown and a gift sent 5.5
        // hours ago, TotalHours is 5.5 and truncates to 5, so 19 is shown.
        if( now.CompareTo( data.Friend.SendGiftDate.AddHours(GiftsForFriendsCooltime) ) <= 0 )
        {
            timeObj.SetActive(true);
            giftBtnObj.SetActive(false);

            System.TimeSpan ts = UIHelp.UIHelper.GetNowServerTime().Subtract( data.Friend.SendGiftDate );

            timeLimitLabel.text = UIHelp.UIHelper.GetLocalSwitchUI( UI_MESSAGE.FriendListItem_07, GiftsForFriendsCooltime - (int)ts.TotalHours );
        }
        else
        {
            timeObj.SetActive( false );
            giftBtnObj.SetActive( true );
        }
    }

    #region Button Events
    public void OnRemoveFriend()
    {
        // Asks for confirmation first. The friend is removed only when the notice popup calls
        // OnRemoveFriendOk with that friend.
        NoticeFriendPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup, null) as NoticeFriendPopup;
        popup.Set(
            UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.FriendDisconnect) ,
            UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_08) ,
            data.Friend.FriendPlayerName ,
            UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.FriendDisconnect) 
            );
        popup.AddFunc2( OnRemoveFriendOk, data.Friend );
    }

    public void OnRemoveFriendOk( vv_Friend friend )
    {
        rootHandler.RemoveFriend(friend);
        OnClose();
    }

    public void OnSendGift()
    {
        rootHandler.SendGift(data.Friend);
        OnClose();
    }

    public void OnDetailView()
    {
        rootHandler.DetailInfoViewClick( data.Friend );
        OnClose();
    }

    public void OnShowPost()
    {
        // Opens the post popup addressed to this friend by name, account id and player id.
        PostSendPopUp popUp = UIManager.BaseScene.ShowPopUpType(EPopUpType.PostSendBox, null) as PostSendPopUp;
        popUp.UpdateTargetInfo( data.Friend.FriendPlayerName, data.Friend.FriendAccountId, data.Friend.FriendPlayerId );
        OnClose();
    }
    #endregion
}
