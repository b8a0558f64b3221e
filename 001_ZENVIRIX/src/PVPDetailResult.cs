/*
 * Shows the detail popup for a recorded PVP battle. Init stores the record, writes the battle
 * time, fills the own and enemy panels through SetData and opens the log tab. The log tab and the
 * user info tab are never shown together. The button callbacks switch between them and
 * re-initialise the visible one from the stored record, so Init must run before any of them.
 */
using System;
using UnityEngine;
using UIHelp;

public class PVPDetailResult : BasePopupForm
{
    [Serializable]
    public class UserResultInfo : BaseResultForm.UserInfo
    {
        public UILabel ArenaPointLabel;

        public UISprite UsedBowSpr;

        public GameObject WinObj;
        public GameObject LoseObj;
    }

    public override EFormType Type
    {
        get { return EFormType.PVPDetailResult; }
    }

    public UserResultInfo MyInfo;
    public UserResultInfo EnemyInfo;

    public UILabel BattleTime;
    
    public PVPDetailResultLog ResultLog;
    public PVPDetailResultUserInfo ResultUserInfo;

    /// <summary>
    /// Init sets this record, and every button callback reads it.
    /// </summary>
    BattleRecord BattleRecordInfo;

    void Awake()
    {
        // Both tabs stay hidden until Init or a tab button opens one.
        ResultLog.gameObject.SetActive(false);
        ResultUserInfo.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(BattleRecord battleRecord)
    {
        BattleRecordInfo = battleRecord;

        // Minutes and seconds come from BattleTime in seconds; for example, 135 gives 2 and 15. A
        // time-out shows the time-over text instead.
        if (battleRecord.BasicInfo.IsTimeOut)      
            BattleTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TimeOver_Time);
        else
            BattleTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RecordTime, (int)(BattleRecordInfo.BasicInfo.BattleTime / 60), (int)(BattleRecordInfo.BasicInfo.BattleTime % 60));

        SetData();

        OnClickLogInfo();
    }

    /// <summary>
    /// UI 세팅
    /// </summary>
    private void SetData()
    {
        SetUserInfo(MyInfo, BattleRecordInfo.MyInfo);
        SetUserInfo(EnemyInfo, BattleRecordInfo.EnemyInfo);

        // All four markers are cleared first, so only the chosen pair is visible.
        MyInfo.WinObj.SetActive(false);
        MyInfo.LoseObj.SetActive(false);
        EnemyInfo.WinObj.SetActive(false);
        EnemyInfo.LoseObj.SetActive(false);

        if(BattleRecordInfo.BasicInfo.IsWin)
        {
            MyInfo.WinObj.SetActive(true);
            EnemyInfo.LoseObj.SetActive(true);
        }
        else
        {
            MyInfo.LoseObj.SetActive(true);
            EnemyInfo.WinObj.SetActive(true);
        }
        // A time-out overrides the win flag, and both sides are shown as losing.
        if(BattleRecordInfo.BasicInfo.IsTimeOut)
        {
            MyInfo.WinObj.SetActive(false);
            MyInfo.LoseObj.SetActive(true);
            EnemyInfo.WinObj.SetActive(false);
            EnemyInfo.LoseObj.SetActive(true);
        }
    }

    /// <summary>
    /// 사용자의 정보
    /// </summary>
    private void SetUserInfo(UserResultInfo resultInfo, BattleUserInfo userInfo)
    {
        resultInfo.Level.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, userInfo.Level);
        resultInfo.ID.text = userInfo.PlayerName;

        UIManager.I.GetPictureAndNationFlag(resultInfo.ProfileImageTexture, resultInfo.CountryTexture, userInfo.Country, userInfo.PictureID, false);

        string guildName = userInfo.GuildName;
        // The guild label is hidden when the name is null or empty.
        if (!guildName.IsNullOrEmpty())
        {
            resultInfo.GuildName.gameObject.SetActive(true);
            resultInfo.GuildName.text = guildName;
        }
        else
        {
            resultInfo.GuildName.gameObject.SetActive(false);
        }

        resultInfo.ArenaPointLabel.text = userInfo.ArenaPoint.ToString();

        // The colour comes from the rank entry's colour string through NGUIText.ParseColor24 at
        // offset 0. With no matching entry, the rank texture and label keep their previous values.
        l_ArenaRank arenaRankTable = l_ArenaRank.List.Find(x => x.ArenaRankId == userInfo.ArenaRank);
        if (arenaRankTable != null)
        {
            resultInfo.ArenaRankTexture.color = NGUIText.ParseColor24(arenaRankTable.ArenaProfileColor, 0);
            resultInfo.ArenaRankLabel.text = userInfo.ArenaRank.ToString();
        }

        resultInfo.UsedBowSpr.spriteName = GetBowTypeSpriteName(userInfo.WeaponType);
    }

    private string GetBowTypeSpriteName(ItemSubCategory subCategory)
    {
        string spriteName = string.Empty;

        // Any subcategory not listed below gives an empty sprite name.
        switch(subCategory)
        {
        case ItemSubCategory.ShortBow:
            spriteName = "Icon_BowSMA";
            break;
        case ItemSubCategory.CompositeBow:
            spriteName = "Icon_BowLA";
            break;
        case ItemSubCategory.LongBow:
            spriteName = "Icon_BowMUL";
            break;
        case ItemSubCategory.Crossbow:
            spriteName = "Icon_CBowCRO";
            break;
        case ItemSubCategory.RepeatCrossbow:
            spriteName = "Icon_CBowCHA";
            break;
        case ItemSubCategory.HandCrossbow:
            spriteName = "Icon_CBowHCB";
            break;
        }

        return spriteName;
    }

    #region ButtonCallback

    /// <summary>
    /// 로그 버튼 클릭
    /// </summary>
    public void OnClickLogInfo()
    {
        ResultLog.gameObject.SetActive(true);
        ResultUserInfo.gameObject.SetActive(false);

        ResultLog.Init(BattleRecordInfo.BasicInfo.LogInfoList);
    }

    /// <summary>
    /// 적군 정보 표시
    /// </summary>
    public void OnClickEnemyInfo()
    {
        ResultLog.gameObject.SetActive(false);
        ResultUserInfo.gameObject.SetActive(true);

        ResultUserInfo.Init(BattleRecordInfo.EnemyInfo);
    }

    /// <summary>
    /// 아군 정보 표시
    /// </summary>
    public void OnClickPlayerInfo()
    {
        ResultLog.gameObject.SetActive(false);
        ResultUserInfo.gameObject.SetActive(true);

        ResultUserInfo.Init(BattleRecordInfo.MyInfo);
    }
    #endregion

}
