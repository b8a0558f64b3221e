/*
 * One row of a scrolling achievement list. OnSetItemData binds an achievement record: it finds the
 * matching table row for the reward and the target, builds the reward item, fills the labels and
 * the progress bar, creates the reward card once, and then sets which state objects are visible.
 * ReceiveReward sends a claim by achievement id. On success it asks the parent tab to reload the
 * list, updates the lobby top HUD's energy display and shows a toast for the reward. OnSetItemData
 * must run first, because ReceiveReward uses data, parentForm and itemInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 업적 아이템
/// </summary>
public class AchievementItem : UIScrollListBase
{
    ItemCard itemCard = null;
    vv_Achievement data = null;
    ChallengeAchievementTab parentForm = null;

    public Transform ItemCardPosition;
    public UILabel TitleLabel;
    public UILabel TipLabel;
    public UILabel AccuAchiLabel;
    public UILabel MaxAchiLabel;
    public UILabel SlashLabel;

    public UISlider ProgressSlider;

    public GameObject ItemBG;
    public GameObject ReceiveStateSprite; // UI<보상받음> 표시
    public GameObject receiveButton;
    public GameObject CompletedStateSprite; // UI<완료> 표시

    [SerializeField]
    GameObject NewMark = null;

    vt_PlayerItem itemInfo = null;

    /// <summary>
    /// 보상을 서버에 요청한다
    /// </summary>
    public void ReceiveReward()
    {
        // The callback receives an error object, and null means success. On failure this row does
        // nothing.
        AchievementRpcHelper.RequestCompensate(data.AchievementId, (e) =>
        {
            if (e == null)
            {
                // Reloading through the parent rebinds the rows, which is how this row picks up
                // the claimed state.
                parentForm.RequestAchievementlList();
                LobbyTopHud lobbyTopHud = Singleton<UIManager>.Instance.GetScene<LobbySceneUI>().topHud;
                if (lobbyTopHud != null)
                    lobbyTopHud.UpdateEnergyInfo();

                // itemInfo was built from the table row in OnSetItemData, so the toast shows the
                // table's reward and count, not anything in the server reply.
                OnToastPopup(itemInfo);
            }
        });
    }

    /// <summary>
    /// A count above 1 uses the plural message, filled with count then name; a count of 1 or less
    /// uses the name alone. For example, a count of 3 fills the plural format with 3 and the item
    /// name.
    /// </summary>
    public void OnToastPopup(vt_PlayerItem item)
    {
        string itemMessage = null;
        if (item.Count > 1)
        {
            //ui<개수,아이템명><받았다!>
            itemMessage = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.SIMPLETOAST_ITEMGET_MORE);
            itemMessage = string.Format(itemMessage, item.Count, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }
        else
        {
            //ui<아이템명><받았다!>
            itemMessage = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.SIMPLETOAST_ITEMGET);
            itemMessage = string.Format(itemMessage, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }

        SimpleToastPopup.CreateSimpleToastPopup(itemMessage);
    }

    public void OnSetItemData(ChallengeAchievementTab parent, vv_Achievement _data, GameObject itemCardTemp)
    {
        // This is a reference comparison: passing the same record object again skips every update
        // below.
        if (data == _data)
            return;

        data = _data;
        parentForm = parent;

        // A table row must exist for this id, since its reward fields and Data (the target) are
        // read below.
        l_Achievement dbAchievement = l_Achievement.List.Find(r => r.Id == data.AchievementId);
        AchievementMessage message = LocalSwitch.GetLocalAchievementMessage(data.AchievementId);

        itemInfo = vt_PlayerItem.CreateItem(
            Cache.Me.SelectedPlayer.PlayerId, dbAchievement.RewardItemId, dbAchievement.RewardItemStack);

        TitleLabel.text = message.TitleText;
        TipLabel.text = message.Text;

        int accuAchiIndex = data.CurrentCount; // 기본(사살목표) 누적 달성
        int maxAchiIndex = dbAchievement.Data;

        // ConvertBitToCount may rewrite both values by ref, and the result is then clamped to the
        // target. For example, current 12 with target 10 shows 10/10.
        AchievementUtil.ConvertBitToCount(_data, ref accuAchiIndex, ref maxAchiIndex);
        accuAchiIndex = accuAchiIndex >= maxAchiIndex ? maxAchiIndex : accuAchiIndex;

        // A claimed achievement always shows as full, whatever its stored count.
        if (data.IsReward)
        {
            accuAchiIndex = maxAchiIndex;
            ProgressSlider.value = 1.0f;
        }
        else if (accuAchiIndex > 0)
        {
            // Because of the clamp above, reaching this branch means the target is above zero. The
            // float cast keeps the fraction, so 3 of 10 gives 0.3.
            ProgressSlider.value = accuAchiIndex / (float)maxAchiIndex;
        }
        else
        {
            ProgressSlider.value = 0.0f;
        }

        SlashLabel.text = "/";

        AccuAchiLabel.text = accuAchiIndex.ToString();
        MaxAchiLabel.text = maxAchiIndex.ToString();

        // The card is made once per row and reused when the row is rebound.
        if (itemCard == null)
        {
            GameObject itemCardObject = null;
            itemCardObject = Instantiate(itemCardTemp, ItemCardPosition, false) as GameObject;
            itemCard = itemCardObject.GetComponent<ItemCard>();
            itemCard.ColliderActive(false);
        }

        itemCard.UpdateItem(ItemCard.ItemCardSize.Small, itemInfo, false);
        // Progress here uses the record's raw CurrentCount and GoalCount, not the converted values
        // shown in the labels.
        StateChange(data.CurrentCount < data.GoalCount);
    }

    #region 활성 상태 설정
    void SetActive(GameObject obj, bool active)
    {
        if (obj.activeSelf != active)
            obj.SetActive(active);
    }
    #endregion

    #region 버튼 상태 교체하기
    /// <summary>
    /// For an unclaimed achievement, "still progressing" shows ReceiveStateSprite and "reached"
    /// shows the claim button. A claimed one shows only CompletedStateSprite. NewMark is hidden in
    /// both branches.
    /// </summary>
    void StateChange(bool isProgressing)
    {
        if (!data.IsReward) //아직 안받은 보상일때
        {
            SetActive(receiveButton, !isProgressing); // 보상받기 버튼 표시
            SetActive(ReceiveStateSprite, isProgressing);

            SetActive(CompletedStateSprite, false); // 받음 표시
            SetActive(NewMark, false); // New 표시
        }
        else  // 보상 받은 업적일때
        {
            SetActive(receiveButton, false); // 보상받기 버튼 끔
            SetActive(ReceiveStateSprite, false);

            SetActive(CompletedStateSprite, true); // 받음 표시
            SetActive(NewMark, false); // New 표시
        }
    }
    #endregion
}
