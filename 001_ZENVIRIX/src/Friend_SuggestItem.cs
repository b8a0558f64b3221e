/*
 * Fills one row of suggested players from a FriendCandidate and offers a friend request and a
 * friendly match. If the candidate is already in the local friend list, the apply button is
 * swapped for the not-possible marker and OnAgree does nothing. Otherwise OnAgree passes the
 * candidate to the callback given in OnSetItemData.
 */
using UnityEngine;
using System.Linq;
using System;

public class Friend_SuggestItem : UIScrollListBase
{
    FriendCandidate data;

    public UITexture pictureTexture;
    public UITexture nationTexture;
    public UILabel levelLabel;
    public UILabel nameLabel;
    public UILabel stateLabel;

    public UILabel GlevelLabel;
    public UILabel GnameLabel;
    public UILabel GuildNameLabel;

    public UITexture ArenaRankTexture;
    public UILabel ArenaRankLabel;

    public GameObject applyButtonObj;
    public GameObject applyImpossibleObj;

    public GameObject GuildOnObj;
    public GameObject GuildOffObj;

    System.Action<FriendCandidate> OnApplyFriend_ = null;

    bool isFriend = false;

    void Awake()
    {

    }
    public void OnSetItemData(object obj, System.Action<FriendCandidate> OnApplyFriend)
    {
        OnApplyFriend_ = OnApplyFriend;

        // obj must be a FriendCandidate, because this cast throws on any other type.
        data = (FriendCandidate)obj;

        GlevelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", data.Player.Level.ToString());
        GnameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(data.Player);

        GuildNameLabel.text = data.Profile.GuildName;

        stateLabel.text = UIHelp.UIHelper.GetLastLoggedString(data.Profile.IsOnline, data.Player.LastLoginDt);

        // Button visibility and isFriend are reset before the check, so a reused row does not keep
        // the previous candidate's state.
        applyButtonObj.SetActive(true);
        applyImpossibleObj.SetActive(false);
        isFriend = false;
        // The match is by player id against Cache.Me.ListFriend; no match leaves the apply button
        // shown.
        vv_Friend friend = Cache.Me.ListFriend.FirstOrDefault(x => x.FriendPlayerId == data.Player.PlayerId);
        if (friend != null)
        {
            isFriend = true;
            applyImpossibleObj.SetActive(true);
            applyButtonObj.SetActive(false);
        }
            

        Singleton<UIManager>.I.GetPictureAndNationFlag(pictureTexture, nationTexture, data.Profile);

        l_ArenaRank arena = l_ArenaRank.List.Find(x => x.ArenaRankId == data.Profile.ArenaRank);
        if (arena != null)
        {
            ArenaRankTexture.color = NGUIText.ParseColor24(arena.ArenaProfileColor, 0);
            ArenaRankLabel.text = data.Profile.ArenaRank.ToString();
        }
    }

    public void OnAgree()
    {
        if (isFriend)
            return;

        if (OnApplyFriend_ != null)
            OnApplyFriend_(data);
    }

    public void OnDetailView()
    {

    }


    public void OnClickFriendlyMatch()
    {
        // Sends a friendly match request for this candidate's player id.
        FriendlyMatcRpcHelper.FriendlyMatchRequest(data.Player.PlayerId);
    }
}
