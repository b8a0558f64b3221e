/*
 * Runs the guild buff management popup: a scrolling grid of cells, one row per level, holding
 * three buff types plus the attendance reward. A right-hand panel describes the chosen cell and
 * offers select, enchant or level-up buttons. SetParentForm starts everything through Init, which
 * reads the guild's fund and points and rebuilds the grid. The first grid bind auto-selects the
 * member's current buff, and later clicks go through SelecteItem. Both paths reach SetRightInfo,
 * which fills the info panel and then SetButton. The Selected* fields are shared state, and so are
 * IsEnchantItem and enchantTime, which CheckEnchantItem writes and the per-frame countdown reads.
 * Button handlers confirm through a popup and call GuildRpcHelper. On success they re-run Init and
 * redraw the right panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIHelper = UIHelp.UIHelper;

public class GuildBuffManagementPopup : BasePopupForm
{
    #region // Field
    private GuildForm_AfterJoin AfterJoinForm;
    public UILabel FundLabel;                       // 자금
    public UILabel GuildPointLabel;                 // 길드 포인트
    public UITexture AttendanceIconTexture;         // 출석 보상 아이콘
    public UILabel AttendanceIconLevelLabel;        // 출석 보상 단계
    public UITexture BuffIconTexture;               // 버프 아이콘
    public UILabel BuffIconLevelLabel;              // 버프 단계
    public UILabel AttendanceNameLabel;             // 출석 보상 이름
    public UILabel AttendanceStep2CountLabel;       // 출석 보상 2차 필요 유저수
    public UILabel AttendanceStep3CountLabel;       // 출석 보상 3차 필요 유저수
    public UILabel BasicBuffValueLabel;             // 기본 버프 효과
    public UILabel EnchantBuffValueLabel;           // 강화 버프 효과
    public UILabel EnchantBuffRemainTimeLabel;      // 강화 버프 남은 시간
    public GameObject EnchantBuffRemainTimeObj;
    public UILabel EnchantBuffExpirationTimeLabel;  // 강화 버프 유지 시간
    public UILabel BuffNameLabel;                   // 버프 이름
    public UILabel EnableGuildPointLabel;           // 단계업 필요 길드포인트
    public UILabel EnableOffGuildPointLabel;        // 단계업 필요 길드포인트OFF
    public UILabel EnchantFundLabel;                // 강화 필요 자금
    public GameObject AttendanceInfoObj;            // 출석 보상 정보
    public GameObject BuffInfoObj;                  // 버프 정보
    /// <summary>
    /// The card array built in Awake has the same length as this array. Slot i holds the card shown
    /// under position i.
    /// </summary>
    public GameObject[] AttendanceRewardItemPosition;   // 알림 아이템 위치 indicator
    private ItemCard[] AttendanceRewardItemObj;         // 미리보기 대표 아이템

    public UIDraggablePanel2 ScrollContent; // 버프 Draggable
    public GameObject SelectBtnObj;         // 선택 버튼
    public GameObject EnchantBtnObj;        // 강화 버튼
    public GameObject EnableBtnObj;         // 단계업 버튼
    public GameObject EnableOffObj;         // 단계업 버튼OFF
    public GameObject DescLabelObj;         // 출석 보상 설명 라벨

    /// <summary>
    /// Number of grid rows. RefreshBuffScroll sets it to the larger of the attendance row count and
    /// the highest buff level.
    /// </summary>
    private int MaxLevel = 1;               // 리스트 맥스 갯수
    /// <summary>
    /// The value -1 means nothing is chosen yet. It lets the first grid bind select the member's
    /// current buff automatically. Once set, it persists across refreshes.
    /// </summary>
    private int SelectedIdx = -1;           // 선택됐던 인덱스
    private int SelectedBuffType = 0;       // 버프 종류
    private int SelectedLevel = 1;          // 선택한 아이템 레벨

    // 강화 포션 아이템OnOff
    bool IsEnchantItem = false;

    // 강화 포션 만료시간
    double enchantTime;
    #endregion

    #region // Property
    public override EFormType Type
    {
        get { return EFormType.GuildBuffManagementPopup; }
    }

    // 강화 포션 만료시간
    private double EnchantTime
    {
        // Returns the seconds left by subtracting the current RealTime from the stored deadline.
        // The setter stores now plus the given seconds, for example 600 set at RealTime 50 is
        // stored as 650.
        get
        {
            return enchantTime - RealTime.time;
        }
        set
        {
            enchantTime = value + RealTime.time;
        }
    }
    #endregion

    #region // Function
    /// <summary>
    /// Clears prefab placeholder text and hides every optional object so nothing shows before data
    /// arrives.
    /// </summary>
    void Awake()
    {
        FundLabel.text = string.Empty;
        GuildPointLabel.text = string.Empty;
        AttendanceIconTexture.mainTexture = null;
        AttendanceIconLevelLabel.text = string.Empty;
        BuffIconTexture.mainTexture = null;
        BuffIconLevelLabel.text = string.Empty;
        AttendanceNameLabel.text = string.Empty;
        AttendanceStep2CountLabel.text = string.Empty;
        AttendanceStep3CountLabel.text = string.Empty;
        BasicBuffValueLabel.text = string.Empty;
        EnchantBuffValueLabel.text = string.Empty;
        EnchantBuffRemainTimeLabel.text = string.Empty;
        EnchantBuffExpirationTimeLabel.text = string.Empty;
        BuffNameLabel.text = string.Empty;
        EnableGuildPointLabel.text = string.Empty;
        EnableOffGuildPointLabel.text = string.Empty;
        EnchantFundLabel.text = string.Empty;
        AttendanceInfoObj.SetActive(false);
        BuffInfoObj.SetActive(false);
        SelectBtnObj.SetActive(false);
        EnchantBtnObj.SetActive(false);
        EnableBtnObj.SetActive(false);
        EnableOffObj.SetActive(false);
        DescLabelObj.SetActive(false);
        EnchantBuffRemainTimeObj.SetActive(false);

        // Slots start null. DestroyItemCard and MakeAttendanceRewardItemCard both rely on this
        // array existing before the first SetAttendanceInfo call.
        AttendanceRewardItemObj = new ItemCard[AttendanceRewardItemPosition.Length];
    }

    void Start()
    {
    }

    /// <summary>
    /// Entry point after the popup is created. It stores the parent form, which the attendance
    /// error path later uses to switch forms, and then loads the data.
    /// </summary>
    public void SetParentForm(GuildForm_AfterJoin parentForm)
    {
        AfterJoinForm = parentForm;
        Init();
    }

    /// <summary>
    /// Called again after every successful enable or enchant request, so that the fund, the points
    /// and the cell states reflect the new guild data.
    /// </summary>
    private void Init()
    {
        SetGoods();
        RefreshBuffScroll();
    }

    void Update()
    {
        UpdateEnchantTime();
    }

    /// <summary>
    /// ** 강화 시간 관련 **
    /// 강화 시간을 받아와서 UpdateEnchantTime() 호출
    /// </summary>
    public void UpdateEnchantTime()
    {
        // When the running enchant expires, the grid and the right panel are redrawn. SetButton
        // only shows the enchant button when IsEnchantItem is false, so the redraw brings that
        // button back.
        if (IsEnchantItem)
        {
            if (EnchantTime > 0)
            {
                EnchantBuffRemainTimeObj.SetActive(true);
                EnchantBuffRemainTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupLeftTime, (int)EnchantTime / 60);
            }
            else
            {
                // 아이템이 켜진 상태에서 시간 만료
                IsEnchantItem = false;
                EnchantBuffRemainTimeLabel.text = string.Empty;
                EnchantBuffRemainTimeObj.SetActive(false);

                // 버프가 꺼진 상태 UI를 갱신
                RefreshBuffScroll();
                SetRightInfo(SelectedBuffType, SelectedLevel);
            }
        }
        else
        {
            EnchantBuffRemainTimeLabel.text = string.Empty;
            EnchantBuffRemainTimeObj.SetActive(false);
            // Keeps the stored deadline at the current moment while no enchant is shown, so a
            // later read does not report stale time.
            EnchantTime = 0;
        }
    }

    /// <summary>
    /// Pooled reward cards are released before the base close. The optional callback then tells the
    /// opener that the popup is gone.
    /// </summary>
    public override void OnClose()
    {
        DestroyItemCard();
        base.OnClose();
        if (OnCloseCallBack != null)
            OnCloseCallBack();
    }

    public System.Action OnCloseCallBack;

    /// <summary>
    /// 길드 정보
    /// 자금, 길드포인트 세팅
    /// </summary>
    private void SetGoods()
    {
        // Reads from the client cache only, so the values are as fresh as the last guild data
        // received.
        vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();

        FundLabel.text = guildInfo.Fund.ToString();
        GuildPointLabel.text = guildInfo.GuildPoint.ToString();
    }

    /// <summary>
    /// 우측 정보 버튼
    /// buffType와 level로 각 버튼 조건 체크
    /// 버튼 세팅
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="level"></param>
    private void SetButton(int buffType, int level)
    {
        SelectBtnObj.SetActive(false);      // 종류 선택 버튼
        EnchantBtnObj.SetActive(false);     // 강화 버튼
        EnableBtnObj.SetActive(false);      // 단계업 버튼
        EnableOffObj.SetActive(false);      // 단계업 버튼OFF
        DescLabelObj.SetActive(false);      // 출석 버프 설명

        vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();
        vt_GuildMember myGuildMemberInfo = Cache.Me.GetSelectedGuildMemberInfo();

        int needGuildPoint = 0;     // 필요 길드포인트
        int needGuildFund = 0;      // 필요 자금
        int currentLevel = 0;       // 현재 버프 단계

        if (buffType == 0) // 출석 보상
        {
            // 현재 단계
            currentLevel = guildInfo.AttendanceLevel;

            // 리스트 정보 가져오기
            l_GuildDailyReward GuildDailyReward = l_GuildDailyReward.List.FirstOrDefault(x => x.Level == level);

            // 리스트 정보에서 필요 포인트 가져오기
            if (GuildDailyReward != null)
                needGuildPoint = GuildDailyReward.NeedGuildPoint;
        }
        else
        {
            // 리스트 정보 가져오기
            l_GuildBuff GuildBuff = l_GuildBuff.List.FirstOrDefault(x => x.GuildBuffType == buffType && x.GuildBuffLevel == level);

            // 리스트 정보에서 필요 포인트 가져오기
            if (GuildBuff != null)
            {
                needGuildPoint = GuildBuff.NeedGuildPoint;
                needGuildFund = GuildBuff.NeedGuildGold;
            }

            // 현재 단계
            if (buffType == 1)
                currentLevel = guildInfo.Buff1Level;
            else if (buffType == 2)
                currentLevel = guildInfo.Buff2Level;
            else if (buffType == 3)
                currentLevel = guildInfo.Buff3Level;
        }

        // A selected level at or below the unlocked level is already open. Otherwise the cell is
        // locked and only the level-up buttons apply.
        if (currentLevel >= level)
        {
            // 해당 버프는 얻어진 버프
            if (buffType != 0)
            {
                // 현재 버프의 종류 단계가 아닐 경우 종류 버튼 On
                // 아무거나 선택해도 강화 버프는 됨
                if (buffType != myGuildMemberInfo.BuffType || level != myGuildMemberInfo.BuffLevel)
                    SelectBtnObj.SetActive(true);

                // Recomputes IsEnchantItem for this exact type and level before the check below,
                // and starts the countdown if an enchant is running.
                CheckEnchantItem(buffType, level);

                // 강화 포션이 적용중이 아니라면
                if (!IsEnchantItem)
                {
                    // 강화 버튼 On
                    EnchantFundLabel.text = needGuildFund.ToString();
                    EnchantBtnObj.SetActive(true);
                }
            }
            else // 출석 보상 안탐
            {
                DescLabelObj.SetActive(true);
            }
        }
        else
        {
            // Both the active and the disabled level-up buttons show the same point cost.
            EnableGuildPointLabel.text = needGuildPoint.ToString();
            EnableOffGuildPointLabel.text = needGuildPoint.ToString();

            // 오픈되어 보여지는 길드 단계 + 1 == 표시하려는 버프 단계 && 길드포인트 충분 && 길드 멤버 등급이 마스터 이상일때만 출력
            if (currentLevel + 1 == level && guildInfo.GuildPoint >= needGuildPoint && myGuildMemberInfo.Grade > 1)
            {
                // 단계업 버튼 On
                EnableBtnObj.SetActive(true);
            }
            else
            {
                // 단계업 버튼 OFF On
                EnableOffObj.SetActive(true);
            }
        }

        // 마스터 이상만 강화, 단계업 가능
        if (myGuildMemberInfo.Grade <= 1)
        {
            EnchantBtnObj.SetActive(false);
            EnableBtnObj.SetActive(false);
        }
    }

    /// <summary>
    /// 출석 보상 정보
    /// 출석 버프
    /// </summary>
    private void SetAttendanceInfo(int attendanceLevel)
    {
        // 리스트 정보 가져오기
        l_GuildDailyReward GuildDailyReward = l_GuildDailyReward.List.FirstOrDefault(x => x.Level == attendanceLevel);

        // An attendance level with no table row leaves the panel showing whatever the previous
        // selection put there.
        if (GuildDailyReward != null)
        {
            AttendanceIconLevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, attendanceLevel);
            AttendanceIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(GuildDailyReward.DailyRewardIcon, "image.assetbundle");
            AttendanceNameLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildAttendencePopupLevel, GuildDailyReward.Level);
            AttendanceStep2CountLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupAttendenceMiddle, GuildDailyReward.Condition2);
            AttendanceStep3CountLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupAttendenceMax, GuildDailyReward.Condition3);

            // 골드 id 계산
            l_Item Gold = l_Item.List.Find(x => x.SubCategory == ItemSubCategory.Gold);
            // The six slots alternate the three reward items with gold, using the id of the first
            // item whose subcategory is Gold. The counts follow the same order: item1, gold1,
            // item2, gold2, item3, gold3.
            int[] itemArray = new int[6] { GuildDailyReward.RewardItem1, Gold.Id, GuildDailyReward.RewardItem2, Gold.Id, GuildDailyReward.RewardItem3, Gold.Id };
            int[] itemCountArray = new int[6] { GuildDailyReward.RewardItemCount1, (int)GuildDailyReward.RewardGold1, GuildDailyReward.RewardItemCount2, (int)GuildDailyReward.RewardGold2, GuildDailyReward.RewardItemCount3, (int)GuildDailyReward.RewardGold3 };

            // All previous cards are released, so every slot is empty and
            // MakeAttendanceRewardItemCard allocates a fresh card for each position.
            DestroyItemCard();

            // The loop indexes the six-entry arrays above, so at most six positions are expected.
            for (int i = 0; i < AttendanceRewardItemPosition.Length; i++)
            {
                // 아이템 카드 생성
                MakeAttendanceRewardItemCard(this.AttendanceRewardItemPosition[i], ref this.AttendanceRewardItemObj[i]);

                // A throwaway item that only carries the id and count the card needs to draw
                // itself.
                vt_PlayerItem item = new vt_PlayerItem();
                item.ItemId = itemArray[i];
                item.Count = itemCountArray[i];

                // 가져온 아이템으로 UI세팅
                AttendanceRewardItemObj[i].UpdateItem(ItemCard.ItemCardSize.Small, item, false, Cache.Me.SelectedPlayer.BodyType);
            }
        }
    }

    /// <summary>
    /// 버프 정보
    /// 종류 버프
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="level"></param>
    private void SetBuffInfo(int buffType, int level)
    {
        // 리스트 정보 가져오기
        l_GuildBuff GuildBuff = l_GuildBuff.List.FirstOrDefault(x => x.GuildBuffType == buffType && x.GuildBuffLevel == level);

        // Two lookups feed the panel: the first buff function gives the basic effect and the
        // default icon, and the second gives the enhanced effect.
        if (GuildBuff != null)
        {
            BuffNameLabel.text = LocalSwitch.GetLocalGuildBuffMessage(GuildBuff.TextId).TitleText;   // 버프이름
            BuffIconLevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, level);

            l_Buff Buff = l_Buff.List.Find(x => x.Id == GuildBuff.GuildBuffFunction1);

            if (Buff != null)
            {
                BasicBuffValueLabel.text = string.Format(LocalSwitch.GetLocalGuildBuffMessage(GuildBuff.TextId).BasicDesc,
                    PresetDataHelp.PresetDataHelper.GetOptionValue(Buff.StatOptionType, Buff.StatOptionValue));
                BuffIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(Buff.Icon, "image.assetbundle");
            }


            Buff = l_Buff.List.Find(x => x.Id == GuildBuff.GuildBuffFunction2);

            if (Buff != null)
            {
                EnchantBuffValueLabel.text = string.Format(LocalSwitch.GetLocalGuildBuffMessage(GuildBuff.TextId).EnhanceDesc,
                    PresetDataHelp.PresetDataHelper.GetOptionValue(Buff.StatOptionType, Buff.StatOptionValue));

                // 강화 효과가 적용중인 버프라면 사용한 강화 버프의 아이콘으로 보여줌
                if (Cache.Me.IsGuildEnchantBuff(GuildBuff.GuildBuffType, GuildBuff.GuildBuffLevel))
                    BuffIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(Buff.Icon, "image.assetbundle");   // 강화버프 아이콘
            }

            EnchantBuffExpirationTimeLabel.text = string.Format(UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupEnhenceTimeCount, GuildBuff.GuildBuffKeepTime));
            // Sets IsEnchantItem and the local deadline, so the per-frame countdown shows time for
            // this cell only.
            CheckEnchantItem(buffType, level);
        }
    }

    /// <summary>
    /// 아이템 카드 제거
    /// </summary>
    private void DestroyItemCard()
    {
        // Cards go back through GameObjectAllocator and their slots are set to null. A second call
        // therefore finds nothing to release.
        for (int i = 0; i < this.AttendanceRewardItemObj.Length; ++i)
        {
            if (this.AttendanceRewardItemObj[i] != null)
            {
                GameObjectAllocator.Destroy(this.AttendanceRewardItemObj[i].gameObject);
                this.AttendanceRewardItemObj[i] = null;
            }
        }
    }

    /// <summary>
    /// 미리보기 아이템 카드 생성
    /// </summary>
    /// <param name="positionObj"></param>
    /// <param name="item"></param>
    private void MakeAttendanceRewardItemCard(GameObject positionObj, ref ItemCard item)
    {
        // A card already in the slot is reused. Otherwise a small card is taken from the pool, and
        // the ref parameter writes it back into the caller's array slot.
        if (item == null)
        {
            var cardObject = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
            item = cardObject.GetComponent<ItemCard>();
        }

        // Passing false for worldPositionStays makes the card adopt the position object's local
        // layout instead of keeping its previous world placement.
        item.transform.SetParent(positionObj.transform, false);

        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// 버프 리스트 새로고침
    /// </summary>
    private void RefreshBuffScroll()
    {
        // 출석 버프 테이블 END 개수
        int AttendanceMaxLevel = l_GuildDailyReward.List.Count;

        // 최대 버프 레벨
        foreach (l_GuildBuff tmp in l_GuildBuff.List)
        {
            // The grid must be tall enough for whichever table has more levels. Example: 5
            // attendance rows and a highest buff level of 7 give MaxLevel 7.
            if (tmp.GuildBuffLevel > AttendanceMaxLevel)
                AttendanceMaxLevel = tmp.GuildBuffLevel;
        }

        MaxLevel = AttendanceMaxLevel;
        // Each row has four cells, so in that example the grid has 28 cells. The last row then
        // covers indices 24 to 27.
        int maxSize = MaxLevel * 4;

        int[] maxLevelIdx = new int[4];
        // These are the indices of the final row, and every list item receives them.
        maxLevelIdx[0] = maxSize - 4;
        maxLevelIdx[1] = maxSize - 3;
        maxLevelIdx[2] = maxSize - 2;
        maxLevelIdx[3] = maxSize - 1;


        ScrollContent.Init(maxSize, (item, index) =>
        {
            GuildBuffManagementListItem listItem = item.Target.GetComponent<GuildBuffManagementListItem>();

            // Only indices of zero or more are mapped to cells.
            if (index >= 0)
            {
                // 인덱스를 계산해서 버프 타입과 레벨을 전달
                var buffType = ((index + 1) % 4);
                var level = (index / 4) + 1;

                // 최초 선택 체크
                if (SelectedIdx == -1)
                {
                    // Until something is selected, the first bound cell that matches the member's
                    // current buff becomes the selection and fills the right panel. Cells bound
                    // after that skip this step.
                    if (CheckSelectIcon(buffType, level))
                    {
                        SelectedIdx = index;
                        SelectedBuffType = buffType;
                        SelectedLevel = level;
                        SetRightInfo(buffType, level);
                    }
                }

                listItem.SetParentForm(this);
                listItem.SetItem(buffType, level, SelectedIdx, maxLevelIdx);
            }
        }, null, null, true);

        ScrollContent.ResetPosition();
    }

    /// <summary>
    /// 버프 선택
    /// </summary>
    /// <param name="buffType">종류</param>
    /// <param name="level">레벨</param>
    public void SelecteItem(int index, int buffType, int level)
    {
        // Clicking the cell that is already selected does nothing, which avoids redrawing the
        // panel and rebuilding the cards.
        if (SelectedIdx == index && SelectedBuffType == buffType && SelectedLevel == level)
            return;

        SelectedIdx = index;
        SelectedBuffType = buffType;
        SelectedLevel = level;

        // 리스트 아이템에서 버튼 On/Off 설정
        foreach (var item in ScrollContent.ItemList)
        {

            GuildBuffManagementListItem listItem = item.Target.GetComponent<GuildBuffManagementListItem>();

            if (item.Index != index)
            {
                listItem.SelecteItem(false);
            }
            else
            {
                listItem.SelecteItem(true);
            }
        }

        SetRightInfo(buffType, level);
    }

    /// <summary>
    /// 버프 선택에 따른 우측 정보
    /// </summary>
    /// <param name="buffType">버프 종류</param>
    /// <param name="level">레벨</param>
    private void SetRightInfo(int buffType, int level)
    {
        // 버프 정보 초기화
        AttendanceInfoObj.SetActive(false);     // 출석보상 정보
        // Both panels are hidden before one is shown, so switching between attendance and a buff
        // never leaves the other panel visible.
        BuffInfoObj.SetActive(false);           // 버프 정보

        // 출석, 버프 정보 보여줌
        if (buffType == 0)  // 출석 보상
        {
            AttendanceInfoObj.SetActive(true);  // 출석보상 정보
            SetAttendanceInfo(level);
        }
        else
        {
            BuffInfoObj.SetActive(true);        // 버프 정보
            SetBuffInfo(buffType, level);
        }

        // 버튼 세팅
        SetButton(buffType, level);
    }

    /// <summary>
    /// 버프 정보 클릭 ( 버튼 클릭 )
    /// </summary>
    public void SelectBuff()
    {
        // On success the panel is redrawn with the type and level the server returned, not the
        // local selection.
        GuildRpcHelper.SelectGuildBuff(SelectedBuffType, SelectedLevel, (ret, ex) =>
        {
            if (ex == null)
            {
                SetRightInfo(ret.BuffType, ret.BuffLevel);
            }
            else         // ERROR
            {
                RpcExceptionHandling.ShowCommonPopup(ex);
            }
        });
    }

    /// <summary>
    /// 버프 활성화 버튼 클릭
    /// </summary> 
    public void OnEnableBuff()
    {
        string buffName = string.Empty;

        // The name comes from whichever panel is showing. The cost comes from the label SetButton
        // filled for the same selection.
        if (SelectedBuffType != 0)
            buffName = BuffNameLabel.text;
        else
            buffName = AttendanceNameLabel.text;

        var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffActiveConfirm,
            EnableGuildPointLabel.text, buffName));
        // Only the OK button runs EnableBuff. Cancel passes null.
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, EnableBuff, null);
    }

    /// <summary>
    /// 버프 활성화
    /// </summary>
    public void EnableBuff()
    {
        if (SelectedBuffType != 0)  // 종류 버프
        {
            // Buff columns send both the type and the level, while the attendance branch sends
            // only the level.
            GuildRpcHelper.EnableGuildBuff(SelectedBuffType, SelectedLevel, (ret, ex) =>
            {
                if (ex == null)
                {
                    var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                    popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffActiveSuccess, BuffNameLabel.text));
                    popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null);

                    Init();
                    SetRightInfo(SelectedBuffType, SelectedLevel);
                }
                else         // ERROR
                {
                    RpcExceptionHandling.ShowCommonPopup(ex);
                }
            });
        }
        else      // 출석 보상
        {
            GuildRpcHelper.LevelUpGuildAttendance(SelectedLevel, (ret, ex) =>
            {
                if (ex == null)
                {
                    var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                    popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffActiveSuccess, AttendanceNameLabel.text));
                    popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null);

                    Init();
                    SetRightInfo(SelectedBuffType, SelectedLevel);
                }
                else
                {
                    // A Hwal2Exception with GuildReentryRequired shows its own error popup, whose
                    // callback switches the parent guild form. The return skips the common error
                    // popup for that case.
                    if (ex is Hwal2Exception)
                    {
                        Hwal2Exception hwal2Ex = ex as Hwal2Exception;

                        if (hwal2Ex.ErrorCode == ContentsErrorCode.GuildReentryRequired)
                        {
                            GuildForm.ShowErrorPopup(hwal2Ex, AfterJoinForm.ParentForm.ChangeGuildForm);
                            return;
                        }
                    }

                    RpcExceptionHandling.ShowCommonPopup(ex);
                }
            });
        }
    }

    /// <summary>
    /// 강화 버튼 클릭
    /// </summary>
    public void OnEnchantBuff()
    {
        vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();

        var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

        TimeSpan restTimeSpan = TimeSpan.Zero;
        // The guild's enchant expiry is checked without regard to type or level, so any running
        // enchant produces the warning text instead of the cost confirmation.
        restTimeSpan = guildInfo.EnchantBuffExpirationTime.Subtract(UIHelper.GetNowServerTime());

        // The cast truncates, so less than one second left counts as nothing running.
        if ((int)restTimeSpan.TotalSeconds > 0)
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffEnhenceWarning));
        else
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffEnhenceConfirm,
                EnchantFundLabel.text, BuffNameLabel.text));

        // Both message variants lead to the same request when OK is pressed.
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, EnchantBuff, null);
    }

    /// <summary>
    /// 강화 버튼
    /// </summary>
    public void EnchantBuff()
    {
        // The enchant fund cost is not sent. The request carries only the selected type and level.
        GuildRpcHelper.EnchantGuildBuff(SelectedBuffType, SelectedLevel, (ret, ex) =>
        {
            if (ex == null)
            {
                var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupBuffEnhenceSuccess, BuffNameLabel.text));
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null);

                Init();
                SetRightInfo(SelectedBuffType, SelectedLevel);
            }
            else         // ERROR
            {
                RpcExceptionHandling.ShowCommonPopup(ex);
            }
        });
    }

    /// <summary>
    /// 리스트 뿌리기 전 활성화된 버프(별표)인지 체크하여 타입과 레벨이 동일하지 않다면 비활성화시키는 함수
    /// </summary>
    /// <param name="buffType">종류 버프</param>
    /// <param name="level">버프 단계</param>
    /// <returns></returns>
    private bool CheckSelectIcon(int buffType, int level)
    {
        vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();
        vt_GuildMember memberInfo = Cache.Me.GetSelectedGuildMemberInfo();

        if (guildInfo == null || memberInfo == null)
            return false;

        int nowLv = 0;

        if (memberInfo.BuffType == 0)
        {
            nowLv = guildInfo.AttendanceLevel;
        }
        else
        {
            nowLv = memberInfo.BuffLevel;
        }

        if (buffType == memberInfo.BuffType && level == nowLv)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only an exact match of the guild's enchant type and level counts. In that case, a positive
    /// whole-second remainder sets the local deadline and turns the countdown on. Every other case
    /// turns it off.
    /// </summary>
    private void CheckEnchantItem(int buffType, int level)
    {
        vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();

        // 쿨타임 계산
        if (buffType == guildInfo.EnchantBuffType && level == guildInfo.EnchantBuffLevel)
        {
            TimeSpan restTimeSpan = guildInfo.EnchantBuffExpirationTime.Subtract(UIHelper.GetNowServerTime());

            if ((int)restTimeSpan.TotalSeconds > 0)
            {
                EnchantTime = restTimeSpan.TotalSeconds;
                IsEnchantItem = true;
            }
            else
            {
                IsEnchantItem = false;
            }
        }
        else
        {
            IsEnchantItem = false;
        }
    }
    #endregion
}
