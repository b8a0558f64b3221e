using System;
using System.Net.Sockets;
using System.Collections.Generic;
using UIHelp;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SurvivalUtil
{
    /// <summary>
    /// Declaration order matters: the b* flags compare states with &lt; and &gt;, so a new state
    /// must go where its progress rank belongs.
    /// </summary>
    public enum SURVIVAL_STATE
    {
        NONE = 0,

        LOBBY_JOIN = 1,

        MATCH_JOIN,
        MATCH_COUNTDOWN,

        BATTLE_JOIN,
        BATTLE_MATCH,
        BATTLE_LOADING,
        BATTLE_INNER,
        BATTLE_READY,
        BATTLE,
        BATTLE_END
    }

    public enum SURVIVAL_CHOICE
    {
        NONE = 0,

        CHOICE,
        CHOICE_COMPLETE,
    }

    public static DateTime SurvivalStartTime = new DateTime();

    public static DateTime SurvivalLimitTime = new DateTime();
    /// <summary>
    /// 생존전 진입 여부 반환
    /// </summary>
    public static bool bInnerSurvival { get { return eSurvivalState > SURVIVAL_STATE.NONE; } }

    /// <summary>
    /// 생존전 매칭 이상 상태 여부 반환
    /// </summary>
    public static bool bMatchStart { get { return eSurvivalState > SURVIVAL_STATE.MATCH_JOIN; } }
    /// <summary>
    /// 생존전 매칭 NPC 등장 이상 상태 여부 반환
    /// </summary>
    public static bool bCountDownStart { get { return eSurvivalState > SURVIVAL_STATE.MATCH_COUNTDOWN; } }
    /// <summary>
    /// 생존전 인배틀 이상 상태 여부 반환
    /// </summary>
    public static bool bInnerBattle { get { return eSurvivalState > SURVIVAL_STATE.BATTLE_JOIN; } }
    /// <summary>
    /// 생존전 대전 상태 여부 반환
    /// </summary>
    public static bool bOngoingBattle { get { return eSurvivalState > SURVIVAL_STATE.BATTLE_READY && eSurvivalState < SURVIVAL_STATE.BATTLE_END; } }

    /// <summary>
    /// 생존전 진행 상태 정보
    /// </summary>
    public static SURVIVAL_STATE eSurvivalState { get; private set; }
    /// <summary>
    /// 생존전 배틀 선택 상태 정보
    /// </summary>
    public static SURVIVAL_CHOICE eSurvivalChoiceState { get; private set; }
    /// <summary>
    /// 생존전 매칭타입 정보(친구초대 / 일반)
    /// </summary>
    public static ESurvivialMatchRequestType eSurvivalMatchState { get; private set; }

    /// <summary>
    /// 서버에서 받아온 생존전 렌탈 장비셋 정보
    /// </summary>
    public static vSurvivalRentGearInfo RentGearInfo { get; private set; }

    /// <summary>
    /// 서버에서 받아온 생존전 상세 정보
    /// </summary>
    public static vSurvivalDetailInfo DetailInfo { get; private set; }

    /// <summary>
    /// 장비 변경 후 매칭 시 반영되는 장비 리스트
    /// </summary>
    public static List<vt_PlayerItem> EquipItemList { get; private set; }

    /// <summary>
    /// 현재 적용된 장비 리스트(캐쉬)
    /// </summary>
    public static List<vt_PlayerItem> CurEquipItemList { get; private set; }

    /// <summary>
    /// 생존전에 참여하는 플레이어 정보
    /// </summary>
    public static SurvivalUserData SurvivalMyInfo { get; private set; }

    /// <summary>
    /// 생존전에 참여하는 적 정보
    /// </summary>
    public static SurvivalUserData SurvivalEnemyInfo { get; private set; }
    #region >>>>>>>>>>>>>>>>>>>>> External Method

    /// <summary>
    /// 생존전 메인 화면 진입
    /// </summary>
    public static void IntoSurvival()
    {
        // Only raises the state from NONE, so calling this during a match or battle keeps that
        // state; the choice state is reset either way.
        if (eSurvivalState < SURVIVAL_STATE.LOBBY_JOIN)
        {
            eSurvivalState = SURVIVAL_STATE.LOBBY_JOIN;
        }

        // 로비진입

        // 상태초기화
        
        eSurvivalChoiceState    = SURVIVAL_CHOICE.NONE;
    }

    /// <summary>
    /// 매칭 화면 진입
    /// </summary>
    public static void IntoSurvivalMatch()
    {
        // NPC 등장 이전까진 매칭

        eSurvivalState = SURVIVAL_STATE.MATCH_JOIN;
    }

    /// <summary>
    /// NPC 등장 화면 진입
    /// </summary>
    public static void IntoSurvivalBatttleCountDown()
    {
        // NPC 등장 연출

        eSurvivalState = SURVIVAL_STATE.MATCH_COUNTDOWN;
    }

    /// <summary>
    /// 생존전 배틀 화면 진입
    /// </summary>
    public static void IntoSurvivalBatttleGame()
    {
        // Any earlier or later state is overwritten; bInnerBattle stays false until
        // Set_SurvivalState moves past BATTLE_JOIN.
        eSurvivalState = SURVIVAL_STATE.BATTLE_JOIN;
    }

    /// <summary>
    /// 매칭에서 나가기
    /// </summary>
    public static void LeaveSurvivalMatch()
    {
        // 매칭 롤백

        eSurvivalState = SURVIVAL_STATE.LOBBY_JOIN;
    }

    /// <summary>
    /// 생존전 완전히 벗어남
    /// </summary>
    public static void LeaveSurvivalForm()
    {
        // NONE turns every b* flag false; the equipment list is emptied but kept, so
        // Get_CurrentSetItem rebuilds it on the next read.
        eSurvivalState = SURVIVAL_STATE.NONE;

        // 캐쉬 초기화
        Clear_EquipItem();
        
        // 싱글톤 초기화
        UnitySingleton<SurvivalManager>.I.Clear_Container();
    }

    /// <summary>
    /// No order check: any state can be set, including a step backwards.
    /// </summary>
    public static void Set_SurvivalState(SURVIVAL_STATE state)
    {
        eSurvivalState = state;
    }

    public static void Set_SurvivalChoiceState(SURVIVAL_CHOICE state)
    {
        eSurvivalChoiceState = state;
    }

    /// <summary>
    /// 장착 된 장비 리스트 초기화
    /// </summary>
    public static void Clear_EquipItem()
    {
        // Null until Set_SurvivalMyEquipItem or Get_CurrentSetItem first builds the list.
        if (CurEquipItemList != null)
        {
            CurEquipItemList.Clear();
        }
    }

    public static void Clear_Cache()
    {
        // Drops only a pending battle result; state and gear are kept.
        SurvivalResult = null;
    }

    /// <summary>
    /// 렌탈 장비셋 정보 등록
    /// </summary>
    public static void Set_RentGearInfo(vSurvivalRentGearInfo data)
    {
        RentGearInfo = data;
    }
    /// <summary>
    /// 생존전 상세 정보 등록
    /// </summary>
    public static void Set_DetailInfo(vSurvivalDetailInfo data)
    {
        DetailInfo = data;
    }
    /// <summary>
    /// 매칭 상대 정보 등록
    /// </summary>
    public static void Set_EnemyInfo(SurvivalUserData enemyData, ESurvivialMatchRequestType type)
    {
        // Enemy data and match request type are always replaced together.
        SurvivalEnemyInfo       = enemyData;
        eSurvivalMatchState     = type;
    }

    /// <summary>
    /// 생존전 정보 Set
    /// </summary>
    public static void Set_MyInfo(SurvivalUserData myData)
    {
        SurvivalMyInfo = myData;
    }

    /// <summary>
    /// 생존전 장비 리스트 등록
    /// </summary>
    public static void Set_EquipItemList(List<vt_PlayerItem> equipList)
    {
        EquipItemList = equipList;
    }
    /// <summary>
    /// 등록 된 생존전 장비 리스트 정리
    /// </summary>
    public static void Set_SurvivalMyEquipItem()
    {
        // Set_MyInfo must run first; SurvivalMyInfo and its costume must be non-null.
        SurvivalCostume costume = SurvivalMyInfo.costume;

        if (CurEquipItemList == null)
        {
            CurEquipItemList = new List<vt_PlayerItem>();
        }
        // Gear slots go in first, then costume slots; empty slots are skipped, so the list holds 0
        // to 11 items.
        CurEquipItemList.Clear();

        if (costume.Helmet != null)
        {
            CurEquipItemList.Add(costume.Helmet);
        }

        if (costume.Chest != null)
        {
            CurEquipItemList.Add(costume.Chest);
        }

        if (costume.Arms != null)
        {
            CurEquipItemList.Add(costume.Arms);
        }

        if (costume.Boots != null)
        {
            CurEquipItemList.Add(costume.Boots);
        }

        if (costume.Weapon != null)
        {
            CurEquipItemList.Add(costume.Weapon);
        }

        if (costume.Accessory != null)
        {
            CurEquipItemList.Add(costume.Accessory);
        }

        if (costume.Vehicle != null)
        {
            CurEquipItemList.Add(costume.Vehicle);
        }

        if (costume.CostumeHelmet != null)
        {
            CurEquipItemList.Add(costume.CostumeHelmet);
        }

        if (costume.CostumeChest != null)
        {
            CurEquipItemList.Add(costume.CostumeChest);
        }

        if (costume.CostumeArms != null)
        {
            CurEquipItemList.Add(costume.CostumeArms);
        }

        if (costume.CostumeBoots != null)
        {
            CurEquipItemList.Add(costume.CostumeBoots);
        }
    }
    #endregion
    
    #region >>>>>>>>>>>>>>>>>>>>> Result

    private static BattleSurvivalResult SurvivalResult;

    public static void Set_SurvivalBattleResult(BattleSurvivalResult result)
    {
        SurvivalResult = result;
    }

    /// <summary>
    /// Read-once: the result is handed out and cleared, so a second call returns null until
    /// Set_SurvivalBattleResult runs again.
    /// </summary>
    public static BattleSurvivalResult Get_SurvivalBattleResult()
    {
        BattleSurvivalResult tmp = SurvivalResult;
        SurvivalResult = null;
        return tmp;
    }

    #endregion  <<<<<<<<<<<<<<<<<<<<<<<<<<<<<

    #region >>>>>>>>>>>>>>>>>>>>> Method

    /// <summary>
    /// 시즌 종료까지 시간
    /// </summary>
    public static TimeSpan Get_SeasonTimer()
    {
        // DetailInfo must be set; the span is negative once the season end has passed.
        return DetailInfo.SeasonOffDate - UIHelper.GetNowServerTime();
    }

    /// <summary>
    /// 현재 장착 중인 정보 검색
    /// </summary>
    /// <param name="subCategory">해당 아이템</param>
    public static vt_PlayerItem Get_MyItem(ItemSubCategory subCategory)
    {
        // CurEquipItemList must already be built; returns the first item of that sub-category, or
        // null.
        return CurEquipItemList.Find(x => x.Item.SubCategory == subCategory);
    }

    /// <summary>
    /// 매칭 신청 여부 등록
    /// </summary>
    public static void Set_MatchRequestedFlag(bool requested)
    {
        // The flag is kept in PacketHolder under SURVIVAL_MATCH_START, not in this class.
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SURVIVAL_MATCH_START, requested);
    }
    /// <summary>
    /// 매칭 신청 여부 확인
    /// </summary>
    public static bool IsMatchingAlreadyRequested()
    {
        return Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SURVIVAL_MATCH_START);
    }

    /// <summary>
    /// 생존전 플레이어 스테이터스 반환
    /// </summary>
    public static c_PlayerStatus Get_SurvivalPlayerStatus(List<vt_PlayerItem> itemList)
    {
        // 캐릭터 레벨
        int maxLevel = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCharacterLevel);
        // Uses the character row whose Level equals the survival level system variable; null if no
        // row matches.
        l_Character character = l_Character.List.Find(e => e.Level == maxLevel);
        
        // 무기 조회
        vt_PlayerItem playerItem = itemList.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
        // 캐릭터가 바라보는 방향이 필요하니 검색
        l_Weapon equipWeapon = l_Weapon.List.Find(x => x.Id == playerItem.ItemId);

        // itemList must hold a Weapon-category item, or playerItem is null and reading its ItemId
        // throws.
        return c_PlayerStatus.CalculatePlayerStatus(Cache.Me.SurvivalSkillPage.Skills, itemList, character,
                                    Cache.Me.SelectedPlayer.BodyType, equipWeapon);
    }

    /// <summary>
    /// 현재 요일 제한 사항 반환
    /// </summary>
    public static l_SurvivalWeekLimit Get_TodaySurvivalLimit()
    {
        // Table Ids run Monday = 1 to Saturday = 6 and Sunday = 7, unlike DayOfWeek, where Sunday
        // is 0. The day comes from server time, not device time.
        switch (UIHelper.GetNowServerTime().DayOfWeek)
        {
            case DayOfWeek.Sunday:      return l_SurvivalWeekLimit.List.Find(x => x.Id == 7);
            case DayOfWeek.Monday:      return l_SurvivalWeekLimit.List.Find(x => x.Id == 1);
            case DayOfWeek.Tuesday:     return l_SurvivalWeekLimit.List.Find(x => x.Id == 2);
            case DayOfWeek.Wednesday:   return l_SurvivalWeekLimit.List.Find(x => x.Id == 3);
            case DayOfWeek.Thursday:    return l_SurvivalWeekLimit.List.Find(x => x.Id == 4);
            case DayOfWeek.Friday:      return l_SurvivalWeekLimit.List.Find(x => x.Id == 5);
            case DayOfWeek.Saturday:    return l_SurvivalWeekLimit.List.Find(x => x.Id == 6);
        }
        // Reached only when no case above matches.
        return null;
    }
    /// <summary>
    /// 현재 요일 반환
    /// </summary>
    public static string Get_TodayWeekString()
    {
        switch (UIHelper.GetNowServerTime().DayOfWeek)
        {
            case DayOfWeek.Sunday:      return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Sun);
            case DayOfWeek.Monday:      return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Mon);
            case DayOfWeek.Tuesday:     return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Tue);
            case DayOfWeek.Wednesday:   return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Wed);
            case DayOfWeek.Thursday:    return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Thr);
            case DayOfWeek.Friday:      return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Fri);
            case DayOfWeek.Saturday:    return LocalSwitch.GetLocalUIString((int)LocalSwitch.LocalUIIndex.SurvivalDay_Sat);
        }
        return string.Empty;
    }

    /// <summary>
    /// 오늘 요일 제한 사항 리턴
    /// </summary>
    public static List<l_SurvivalLimitId> Get_TodaySurvivalLimitId()
    {
        l_SurvivalWeekLimit weekLimit       = Get_TodaySurvivalLimit();
        List<l_SurvivalLimitId> resultList  = new List<l_SurvivalLimitId>();
        if (weekLimit != null)
        {
            int id;
            l_SurvivalLimitId limit = null;

            // LimitId is comma-separated: "3,7,12" gives three lookups. An entry that fails to
            // parse becomes id 0. Entries with no matching row are skipped, and duplicates are
            // added twice.
            string[] limits = weekLimit.LimitId.Split(',');
            for (int i = 0; i < limits.Length; ++i)
            {
                int.TryParse(limits[i], out id);
                limit = l_SurvivalLimitId.List.Find(x => x.LimitId == id);
                if (limit != null)
                {
                    resultList.Add(limit);
                }
            }
        }
        return resultList;
    }

    /// <summary>
    /// 현재 착용 중인 아이템 리스트 반환
    /// ( 내 장비 세팅 / 대여 장비 세팅에 따른 장비 리스트가 다름)
    /// </summary>
    public static List<vt_PlayerItem> Get_CurrentSetItem()
    {
        // 캐싱
        if (CurEquipItemList != null && CurEquipItemList.Count > 0)
        {
            // The cached list is returned as long as it is non-empty. Callers share this instance,
            // and it is rebuilt only after it has been emptied.
            return CurEquipItemList;
        }
        // 의상 우선
        CurEquipItemList = Cache.Me.SelectedPlayerEquipItem.FindAll(x => x.Item.MainCategory == ItemMainCategory.Costume);

        vt_PlayerItem item = null;
        // EquipSet 0 means the player's own non-costume gear. Any other value is a rent gear set
        // Id, which must exist in the table, and it adds seven items. In both branches items go
        // through Get_PlayerItem for max stats; costume items were added above as they are.
        if (DetailInfo.EquipSet == 0)
        {
            // 내 플레이어 장비 리스트
            List<vt_PlayerItem> eList = Cache.Me.SelectedPlayerEquipItem.FindAll(x => x.Item.MainCategory != ItemMainCategory.Costume);
            for (int i = 0; i < eList.Count; ++i)
            {
                item = eList[i];
                CurEquipItemList.Add(Get_PlayerItem(item.ItemId, item));
            }
        }
        else
        {
            // 탐색
            l_SurvivalTimedRentGearSet rGear = l_SurvivalTimedRentGearSet.List.Find(x => x.Id == DetailInfo.EquipSet);
            // 무기
            CurEquipItemList.Add(Get_PlayerItem(rGear.WeaponId));
            // 방어구
            CurEquipItemList.Add(Get_PlayerItem(rGear.ArmorID));
            // 문장
            CurEquipItemList.Add(Get_PlayerItem(rGear.GraveId));
            // 투구
            CurEquipItemList.Add(Get_PlayerItem(rGear.HelmetId));
            // 탈것
            CurEquipItemList.Add(Get_PlayerItem(rGear.MountId));
            // 신발
            CurEquipItemList.Add(Get_PlayerItem(rGear.ShoesId));
            // 악세사리
            CurEquipItemList.Add(Get_PlayerItem(rGear.AccId));
        }

        return CurEquipItemList;
    }

    /// <summary>
    /// 생존전 오픈 여부
    /// </summary>
    public static bool SurvivalOpen()
    {
        // Open only when the variable is exactly 1; a missing value defaults to 0, which means
        // closed.
        return (l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpen, 0) == 1);
    }

    /// <summary>
    /// 최대 능력치가 적용된 아이템 정보 반환
    /// </summary>
    public static vt_PlayerItem Get_PlayerItem(int itemId, vt_PlayerItem item = null)
    {
        // With an item given, its clone is upgraded; otherwise a new item is built from the table
        // row.
        vt_PlayerItem playerItem = item == null ? null : item.CloneItem();
        if (playerItem == null)
        {
            playerItem = make_ItemInfo(itemId);
        }
        // GetMaxItemInfo receives the item plus a separate clone of it.
        vt_PlayerItemCalc.GetMaxItemInfo(playerItem, playerItem.CloneItem());
        return playerItem;
    }
    #endregion  <<<<<<<<<<<<<<<<<<<<<<<<<<<<<

    private static vt_PlayerItem make_ItemInfo(int itemId)
    {
        vt_PlayerItem playerItem = vt_PlayerItem.CreateItem(0L, itemId, 1, false);
        l_Item item = playerItem.Item;

        // 최소 등급 정보
        playerItem.Rank         = 5;
        playerItem.Quality      = 6;

        // 기본 능력치 정보
        playerItem.BaseStatType     = item.BaseOptionType;
        // Stat values come from the row maxima with quality 1.0, so every built item gets its
        // row's top values.
        playerItem.BaseStatValue    = item.BaseOptionValueMax;
        playerItem.BaseStatQuality  = 1.0F;
        
        // 기본 옵션 정보
        playerItem.NormalOptionType     = item.NormalOptionType;
        playerItem.NormalOptionValue    = item.NormalOptionValueMax;
        playerItem.NormalOptionQuality  = 1.0F;

        // 무기 스페셜 옵션 정보 (일단 모든 등급 동일하게 적용)
        playerItem.SpecialOption01  = get_SpecialOptionId(item.SpecialOption1);
        playerItem.SpecialOption02  = get_SpecialOptionId(item.SpecialOption2);

        return playerItem;
    }

    private static int get_SpecialOptionId(int category)
    {
        // Takes the level 10 option of the category; 0 when the category has no level 10 row.
        l_SpecialOption option = l_SpecialOption.List.Find(x => x.Category == category && x.Level == 10);
        return option == null ? 0 : option.Id;
    }
}
