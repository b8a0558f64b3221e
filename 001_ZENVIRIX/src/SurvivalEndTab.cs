/*
 * Fills the survival end-of-match summary from one BattleSurvivalResult. InitSurvivalEndTab stores
 * the result and decides whether the player counts as a ranker, then runs each setting_ step.
 * Every step reads only that stored result and flag, and writes into either the ranker widgets or
 * the default widgets, so both must be set before any step runs. The message is chosen by rank
 * from the reward-table rows of type 1, and the chest shows the first reward item or is hidden.
 */
using UnityEngine;
using UIHelp;
using System;
using System.Linq;
using System.Collections.Generic;

public class SurvivalEndTab : MonoBehaviour
{
    [SerializeField]
    GameObject obj_Ranker;  //랭커 UI
    [SerializeField]
    GameObject obj_Default;
    [SerializeField]
    UISprite[] sprite_Medal;
    [SerializeField]
    UILabel label_RankerRank;   //등수
    [SerializeField]
    UILabel label_RankerKill;   //킬 수
    [SerializeField]
    UILabel label_RankerPlayTime;   //플레이타임
    [SerializeField]
    UILabel label_RankerMessage;   //문구
    [SerializeField]
    UILabelCounting label_RankerPoint;  //점수

    [SerializeField]
    UILabel label_Rank;   //등수
    [SerializeField]
    UILabel label_Kill;   //킬 수
    [SerializeField]
    UILabel label_PlayTime;   //플레이타임
    [SerializeField]
    UILabel label_Message;   //문구
    [SerializeField]
    UILabelCounting label_Point;  //점수
    [SerializeField]
    GameUITexture tex_Chest;

    bool bRanker;
    BattleSurvivalResult result;

    public void InitSurvivalEndTab(BattleSurvivalResult survivalResult)
    {
        result = survivalResult;
        // Ranks below 4 use the ranker layout; SurvivalResultForm only calls this when Rank is not
        // 0.
        bRanker = (result.Rank < 4);
        gameObject.SetActive(true);
        setting_RankerObj();
        setting_Medal();
        setting_Rank();
        setting_Kill();
        setting_PlayTime();
        setting_Message();
        setting_RewardItem();


    }
    void setting_Medal()
    {
        switch (result.Rank)
        {
            case 1:
            case 2:
            case 3:
                // Maps rank 1..3 to medal index 0..2, e.g. rank 2 lights sprite_Medal[1]; other
                // ranks light none, and nothing is switched off here.
                sprite_Medal[result.Rank - 1].gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    void setting_RankerObj()
    {
        obj_Ranker.SetActive(bRanker);
        obj_Default.SetActive(!bRanker);
    }
    void setting_Rank()
    {
        if(bRanker)
        {
            label_RankerRank.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStatus1_1, result.Rank);
            // In either layout the counting label gets 0 as its start value and the points as its
            // target value.
            label_RankerPoint.OriginValue = 0;
            label_RankerPoint.ChangeValue = result.GetPoints;
        }
        else
        {
            label_Rank.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStatus1_1, result.Rank);
            label_Point.OriginValue = 0;
            label_Point.ChangeValue = result.GetPoints;
        }
    }
    void setting_Kill()
    {
        if (bRanker)
            label_RankerKill.text = result.KillCount.ToString();
        else
            label_Kill.text = result.KillCount.ToString();
    }
    void setting_PlayTime()
    {
        // The one-argument TimeSpan constructor reads SurviveAccureTime as 100 ns ticks; minutes
        // come from TotalMinutes, so they are not capped at 59: 754 s gives "12" and "34", 4500 s
        // gives "75" and "00".
        TimeSpan playTimeSpan = new TimeSpan(result.SurviveAccureTime);
        string resultPlayTimeText = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultTime);
        
        resultPlayTimeText = resultPlayTimeText.Replace(new MinutesSecondsParams<string,string>(((int)playTimeSpan.TotalMinutes).ToString("D2"), playTimeSpan.Seconds.ToString("D2")));

        if (bRanker)
            label_RankerPlayTime.text = resultPlayTimeText;
        else
            label_PlayTime.text = resultPlayTimeText;
    }
    void setting_Message()
    {
        int rank = result.Rank;
        int rewardMessageId = 0;
        string resultMessage = string.Empty;

        // A rank in [RewardValue(i), RewardValue(i+1)) picks row i, and if no message has been set
        // by the last row, that last row is taken: thresholds 1, 4, 11 with rank 20 give the row
        // with 11. A chosen row whose message id is 0 sets no text.
        List<l_SurvivalReward> rewardList = l_SurvivalReward.List.FindAll(x => x.RewardType == 1);
        for(int i = 0; i < rewardList.Count; i++)
        {
            if (rewardList.Count - 1 == i && string.IsNullOrEmpty(resultMessage))
            {
                rewardMessageId = rewardList[i].RewardMessageId;
            }
            else if (rewardList[i].RewardValue <= rank && rewardList[i+1].RewardValue > rank)
            {
                rewardMessageId = rewardList[i].RewardMessageId;
            }
            if (rewardMessageId != 0)
            {
                resultMessage = LocalSwitch.GetLocalUIString(rewardMessageId);
            }
        }
        // An empty row list, or no row yielding a message, falls back to the generic result text.
        if (string.IsNullOrEmpty(resultMessage))
            resultMessage = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResult1);

        if (bRanker)
            label_RankerMessage.text = resultMessage;
        else
            label_Message.text = resultMessage;
    }
    void setting_RewardItem()
    {
        if (result.RewardItemList.Count <= 0)
        {
            tex_Chest.gameObject.SetActive(false);
            return;
        }
        // Only the first reward item is shown; its main and alpha textures share the asset name,
        // the alpha one with an "_a" suffix.
        l_Item item = result.RewardItemList[0].Item;
        tex_Chest.mainTexture = ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");
        tex_Chest.alphaTexture = ResourceLoader.LoadType<Texture2D>(item.AssetName + "_a", "image.assetbundle");
    }
}
