/*
 * Fills one row of the friend list from a FriendPresence: level, name, guild, arena points, arena
 * rank, picture, flag, last-login text, and a ranking shown either as a medal or as a number. The
 * row keeps the FriendListTab and the data. This lets the detail button open a popup at the
 * button's position and the match button send a friendly match request for that friend.
 */
using UnityEngine;

public class Friend_ListItem : UIScrollListBase
{
    FriendPresence data;

    public UILabel levelLabel;
    public UILabel nameLabel;
    public UILabel accessLabel;

    public UILabel GlevelLabel;
    public UILabel GnameLabel;
    public UILabel GuildNameLabel;
    public UITexture pictureTexture;
    public UITexture nationTexture;

    public UITexture ArenaRankTexture;
    public UILabel ArenaRankLabel;
    public UILabel ArenaPointLabel;

    public GameObject detailBtnObj;
    public GameObject GuildOnObj;
    public GameObject GuildOffObj;

    [SerializeField]
    private UILabel RankLabel;

    [SerializeField]
    private UISprite[] MedalSprite;

    FriendListTab rootHandler = null;

    public void OnSetItemData(FriendListTab root, FriendPresence obj, int rank)
    {
        rootHandler = root;
        data = obj;

        // The level is inserted with string.Format into the localized level template.
        GlevelLabel.text = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORMAT_TYPE), data.Friend.FriendLevel);
        GnameLabel.text = data.Friend.FriendPlayerName;

        GuildNameLabel.text = obj.Profile.GuildName;
        ArenaPointLabel.text = obj.Profile.ArenaPoint.ToString("n0");
        Singleton<UIManager>.I.GetPictureAndNationFlag(pictureTexture, nationTexture, data.Profile);

        accessLabel.text = UIHelp.UIHelper.GetLastLoggedString(data.Profile.IsOnline, data.Profile.LastLoginDt);

        // The arena rank colour and label are set only when the rank id is found in
        // l_ArenaRank.List; otherwise they keep whatever the row showed before.
        l_ArenaRank arena = l_ArenaRank.List.Find(x => x.ArenaRankId == data.Profile.ArenaRank);
        if (arena != null)
        {
            ArenaRankTexture.color = NGUIText.ParseColor24(arena.ArenaProfileColor, 0);
            ArenaRankLabel.text = data.Profile.ArenaRank.ToString();
        }

        UpdateRank(rank);
    }

    void UpdateRank(int ranking)
    {
        // Every medal and the rank label are hidden first, so only the one matching this ranking
        // shows.
        for (int i = 0; i < MedalSprite.Length; i++)
        {
            MedalSprite[i].gameObject.SetActive(false);
        }
        RankLabel.gameObject.SetActive(false);

        switch (ranking)
        {
            // Rankings 1 to 3 map to MedalSprite[0] to MedalSprite[2], so ranking 2 lights
            // MedalSprite[1]. MedalSprite therefore needs at least three entries.
            case 1:
            case 2:
            case 3:
                {
                    MedalSprite[ranking - 1].gameObject.SetActive(true);
                }
                break;
            default:
                RankLabel.gameObject.SetActive(true);
                // Any other positive ranking is shown as a number, and zero or below shows the
                // localized no-rank text.
                if (ranking > 0)
                    RankLabel.text = ranking.ToString();
                else
                    RankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);

                break;
        }
    }

    public void OnDetailButtonPopup()
    {
        FriendDetailButtonPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.FriendDetailButtonPopup) as FriendDetailButtonPopup;

        popup.Initialized(rootHandler, data);
        // The popup is moved onto the detail button's world position.
        popup.gameObject.transform.position = detailBtnObj.transform.position;
    }


    public void OnClickFriendlyMatch()
    {
        FriendlyMatcRpcHelper.FriendlyMatchRequest(data.Friend.FriendPlayerId);
    }
}
