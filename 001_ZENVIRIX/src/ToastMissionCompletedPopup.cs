/*
 * Mission reward toast. On Show it hides every reward group, activates the one matching the number
 * of completed missions, and fills that group's slots from mission and item master data. Update
 * closes the popup once more than two seconds have accumulated. rewardDatas maps a count of 1 to 3
 * onto the one, two or three slot lists. MissionRewardData holds one slot's widgets and draws an
 * item into them.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;
/// <summary>
/// 임무 보상을 알리는 부분으로 치킨 주기. 임무 관련 마스터 데이터와 필요 속성이 틀림. 새로만들어서 적용시킴.
/// </summary>
public class ToastMissionCompletedPopup : BaseDialog
{
    public UILabel NoticeLabel;
    public List<MissionRewardData> oneRewardData;
    public List<MissionRewardData> twoRewardData;
    public List<MissionRewardData> threeRewardData;

[SerializeField]
private GameObject[] rewardObjs;
/// <summary>
/// Seconds accumulated by Update and compared against 2.
/// </summary>
private float secCount;

/// <summary>
/// Index count-1 selects the slot list, so mission counts from 1 to 3 are covered.
/// </summary>
private List<MissionRewardData>[] rewardDatas = new List<MissionRewardData>[3];

public override EPopUpType Type
{
    get
    {
        return EPopUpType.ToastMissionCompletedPopup;
    }
}

public override void Show()
{
    base.Show();

    Init();
}

private void Update()
{
    secCount += Time.deltaTime;

    if (secCount > 2f)
    {
        this.OnClose();
    }
}

private void Init()
{
    for (int i = 0, j = rewardObjs.Length; i < j; i++)
    {
        rewardObjs[i].SetActive(false);
    }

    rewardDatas[0] = oneRewardData;
    rewardDatas[1] = twoRewardData;
    rewardDatas[2] = threeRewardData;

    // For example, a count of 2 activates rewardObjs[1] and fills twoRewardData. A count of 0
    // closes the popup at once and returns before any slots are filled.
    int count = InGameMissionUtil.GetCompletedMissionCount();
    if (count > 0)
    {
        rewardObjs[count - 1].SetActive(true);
    }
    else
    {
        this.OnClose();
        return;
    }

    SetData(rewardDatas[count-1]);
}

private void SetData(List<MissionRewardData> missionRewardDatas)
{
    List<c_InGameMission> completedMissions = InGameMissionUtil.GetCompltedMissions();
    int missionCount = missionRewardDatas.Count;

    // When the number of completed missions differs from the number of slots, the slots keep
    // whatever they showed before.
    if (completedMissions.Count != missionCount)
    {
        return;
    }

    for (int i = 0; i < missionCount; i ++)
    {
        c_InGameMission mission = completedMissions[i];
        // Completed mission i fills slot i. First throws if no master row matches the mission or
        // reward id.
        l_PvpMission pvpMission = l_PvpMission.List.First(x => x.Id == mission.MissionId);
        l_Item item = l_Item.List.First(x => x.Id == pvpMission.RewardItemIndex);

        missionRewardDatas[i].UpdateItem(item, pvpMission.RewardCount);
    }
}

}

[System.Serializable]
public class MissionRewardData
{
public UILabel countLabel;
public UITexture iconLabel;
public UISprite rankSprite;
public UISprite tierBgSprite;
public UISprite tierSprite;

/// <summary>
/// Sets the count and the icon from image.assetbundle. Tier 0 hides the tier background; any other
/// tier shows it and sets the tier icon. The rank background is set in every case.
/// </summary>
public void UpdateItem(l_Item item, int count)
{
    countLabel.text = count.ToString();
    iconLabel.mainTexture = ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");
    if (item.Tier == 0)
    {
        tierBgSprite.gameObject.SetActive(false);
    }
    else
    {
        tierBgSprite.gameObject.SetActive(true);
        tierSprite.spriteName = ItemInfoParser.GetItemTierIcon((ItemTier)item.Tier);
    }
    rankSprite.spriteName = ItemInfoParser.GetItemGradBGIcon(item.Rank);
}

}
