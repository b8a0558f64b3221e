/*
 * Fills one row of the boss raid result list and forwards friend requests from that row.
 * UpdateInfo first hides both background sprites and the friend button. It then picks the
 * own-player layout or the member layout by comparing account ids, and finally sets the shared
 * level, guild and rank labels. The friend button appears only for other players who are not
 * already in the cached friend list. Pressing it hands the player and OnComplete to the callback
 * set by the result form, which hides the button when the request finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class PVEBossResultPlayerListItem : MonoBehaviour
{
    public UISprite         listMeSprite;
    public UISprite         listMemberSprite;
    public UILabel         myDamageLabel;
    public UILabel         myNameLabel;
    public UILabel         myGuildLabel;
    public UILabel         memberDamageLabel;
    public UILabel         memberNameLabel;
    public UILabel         levelLabel;
    public UIButton        friendButton;
    public UITexture       faceTexture;
    public UITexture       nationFlag;
    public UILabel         rank234Label;
    public EmoticonChat    emotionChat;

    public delegate void OnRequestFriendCallback(c_BattlePlayer player, Action onComplete);
    /// <summary>
    /// The result form assigns this callback; while it is null, a button press does nothing.
    /// </summary>
    public OnRequestFriendCallback onRequestFriendCallback;

    [NonSerialized]
    public c_BattlePlayer player;

    public void Awake()
    {
        emotionChat.Init();
    }

    public void UpdateInfo(c_BattlePlayer battlePlayer, int rank, int damagePer)
    {
        player = battlePlayer;
        listMeSprite.gameObject.SetActive(false);
        listMemberSprite.gameObject.SetActive(false);
        friendButton.gameObject.SetActive(false);

        l_Monster monster = l_Monster.List.Find(x=>x.Id == Cache.Room.Enemy.monsterId);
        if (player.accountId == Cache.Me.Account.AccountId)
        {
            listMeSprite.gameObject.SetActive(true);
            myNameLabel.text        = UIHelper.GetNationalAthleteName(player.profile);
            myDamageLabel.text      = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidDameageNum, damagePer);
            UIManager.I.GetMyPictureAndNationFlag(faceTexture, nationFlag);
        }
        else
        {
            // The friend list is read from the cache, so a row's button reflects the friend list
            // as it stood when UpdateInfo ran.
            vv_Friend isRaidRankerFriend = Cache.Me.ListFriend.Find(x => x.FriendPlayerId == player.playerId);
            if (isRaidRankerFriend == null)
                friendButton.gameObject.SetActive(true);

            listMemberSprite.gameObject.SetActive(true);
            memberNameLabel.text    = UIHelper.GetNationalAthleteName(player.profile);
            memberDamageLabel.text  = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidDameageNum, damagePer);
            UIManager.I.GetPictureAndNationFlag(faceTexture, nationFlag, battlePlayer.profile);
        }

        // Both layouts write these labels, and the guild name always goes to myGuildLabel.
        levelLabel.text         = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, player.playerLevel);
        myGuildLabel.text       = player.profile.GuildName;
        rank234Label.text       = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, rank);
    }

    public void OnRequestFriendButton()
    {
        if (onRequestFriendCallback != null)
            onRequestFriendCallback(player, OnComplete);
    }

    public void OnComplete()
    {
        friendButton.gameObject.SetActive(false);
    }
}
