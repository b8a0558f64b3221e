/*
 * Fills one row of incoming friend requests from a FriendCandidate. Agree, deny and detail taps
 * are passed, with the row's candidate, to the FriendRequestTab given in OnSetItemData.
 * OnSetItemData must run before any tap, because the handlers use rootHandler and data directly.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class Friend_RequestItem : UIScrollListBase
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

    public GameObject GuildOnObj;
    public GameObject GuildOffObj;

    FriendRequestTab rootHandler = null;

    void Awake()
    {

    }
    public void OnSetItemData(FriendRequestTab root, FriendCandidate obj)
    {
        rootHandler = root;
        data = obj;

        // The @VALUE@ marker in the localized level form is replaced by the level, so level 12
        // puts 12 in its place.
        GlevelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", data.Player.Level.ToString());
        GnameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(data.Player);

        GuildNameLabel.text = data.Profile.GuildName;

        // The online flag comes from the profile, but the last login time comes from the player.
        stateLabel.text = UIHelp.UIHelper.GetLastLoggedString(obj.Profile.IsOnline, obj.Player.LastLoginDt);

        Singleton<UIManager>.I.GetPictureAndNationFlag(pictureTexture, nationTexture, data.Profile);

        l_ArenaRank arena = l_ArenaRank.List.Find(x => x.ArenaRankId == data.Profile.ArenaRank);
        // The rank colour and number are set only when the rank id appears in the table.
        if (arena != null)
        {
            ArenaRankTexture.color = NGUIText.ParseColor24(arena.ArenaProfileColor, 0);
            ArenaRankLabel.text = data.Profile.ArenaRank.ToString();
        }
    }

    public void OnAgree()
    {
        rootHandler.AgreeClick(data);
    }

    public void OnDeny()
    {
        rootHandler.DenyClick(data);
    }

    public void OnDetailView()
    {
        rootHandler.DetailInfoViewClick(data);
    }
}
