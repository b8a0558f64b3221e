/// <summary>
/// Names numeric setting keys, each pinned to an explicit integer from 1 up to 383. A stored or
/// sent number maps back to its member by a plain cast, and the member maps to the number the same
/// way. Every value is written out, so moving members or adding blank lines changes nothing, but
/// renumbering a member breaks that mapping. No member has value 0, so default(SystemVariable)
/// names no key and Enum.IsDefined reports false for it. Related keys sit in runs, often as Min/Max
/// pairs with adjacent numbers.
/// </summary>
public enum SystemVariable
{
    MaxArrowCount = 1,//콤마구분
    ArrowRefillTime = 2,//콤마구분
    ArrowFillCount = 3,
    MaxHonorValue = 4,
    HonorRefillTime = 5,
    HonorFillCount = 6,
    ArrowForLeague = 7,
    LeaguePlayTime = 8,
    MinInvenSpaceForBattle = 9,
    /// <summary>
    /// In this block each Min key is one below its Max key, from PullingTimeMin 10 and
    /// PullingTimeMax 11 through MinDirectionSwitch 26 and MaxDirectionSwitch 27. So
    /// (SystemVariable)10 yields PullingTimeMin.
    /// </summary>
    PullingTimeMin = 10,
    PullingTimeMax = 11,
    RapidTimeMin = 12,
    RapidTimeMax = 13,
    ReloadTimeMin = 14,
    ReloadTimeMax = 15,
    MinAimFOV = 16,
    MaxAimFOV = 17,
    MinAimDuration = 18,
    MaxAimDuration = 19,
    MinRecoilAngle = 20,
    MaxRecoilAngle = 21,
    MinSpeed = 22,
    MaxSpeed = 23,
    MinAcceleration = 24,
    MaxAcceleration = 25,
    MinDirectionSwitch = 26,
    MaxDirectionSwitch = 27,
    EffectWeakPointHit = 28,
    EffectSkillCancelHit = 29,
    EffectSkillCancelBreak = 30,
    EffectPartsHit = 31,
    RevivleGoldBarDefaultMoney = 32,
    RevivleGoldCoinDefaultMoney = 33,
    RevivleGoldCoinRevivleCountRate = 34,
    /// <summary>
    /// The revive rate keys alternate Hp then Shield: GoldBar has 35 and 36, GoldCoin has 37 and
    /// 38. So each Shield key is its Hp key plus 1.
    /// </summary>
    GoldBarRevivleHpRate = 35,
    GoldBarRevivleShieldRate = 36,
    GoldCoinRevivleHpRate = 37,
    GoldCoinRevivleShieldRate = 38,
    GuildJoinNeedLevel = 39,
    CreateGuildGoldCount = 40,
    GuildRejoinNeedTime = 41,
    InitializeGuildContribution = 42,
    ContributeGuildPointMax = 43,
    GuildArrowPoint = 44,
    GuildHonorPoint = 45,
    GuildBoardCount = 46,
    GuildBoardPoint = 47,
    StageResetGuildPoint = 48,
    GuildListResetCooltime = 49,
    GuildMasterDismissalTime = 50,
    AggoPointNormalDamagePercent = 51,
    AggoPointSkillDamagePercent = 52,
    AggoPointHealPercent = 53,
    MaxAccountLevel = 54,
    InitializeFriendSystem = 55,
    GiftsForFriendsLimit = 56,
    GiftsForFriendsCooltime = 57,
    GifForFriendstItemIndex = 58,
    GifForFriendstItemCount = 59,
    GifForFriendstItemExpireTime = 60,
    FriendsMaxCount = 61,
    /// <summary>
    /// Keys 62 to 67 form three Hair/Face pairs, one each for Standard, Slim and Heavy. The Hair
    /// key is always the even number and its Face key is one above it.
    /// </summary>
    StandardBasicHair = 62,		//char_basic1_hair;member	
    StandardBasicFace = 63,		//char_basic1_face;member	
    SlimBasicHair = 64,		//char_basic2_hair;member	
    SlimBasicFace = 65,		//char_basic2_face;member	
    HeavyBasicHair = 66,		//char_basic3_hair;member	
    HeavyBasicFace = 67,		//char_basic3_face;member	
    GiveGoldbar = 68,
    GiveGold = 69,
    GiveEnchantStone = 70,
    /// <summary>
    /// The suffixes 1 to 4 match values 71 to 74, so each key's value is its suffix plus 70.
    /// </summary>
    CharacterWeakComboPerDamage1 = 71,
    CharacterWeakComboPerDamage2 = 72,
    CharacterWeakComboPerDamage3 = 73,
    CharacterWeakComboPerDamage4 = 74,
    SpecialTaskRateSum = 75,
    MaxClearRank = 76,
    AttendanceRewardDay = 77,	//!삭제상태
    AttendanceRewardTime = 78,	//!삭제상태
    QuaranteeWinRate = 79,
    SelectionAITypeMax = 80,
    BotMatchingBaseRate = 81,
    BotMatchingAddRate = 82,
    BotScoreModifyMax = 83,
    BotSuccessiveWinModifyMax = 84,
    ArenaSeasonDay = 85,
    ArenaSeasonTime = 86,
    ArenaRewardExpireTime = 87,
    InitializeArenaDailyReward = 88,
    InventoryCount = 89,
    CharacterBaseStatPoint = 90,
    CharacterLevelupStatPoint = 91,
    CharacterMaxStatLevelPoint = 92,
    NeedCharacterStatPoint = 93,
    InitializeCharacterstatCoinType = 94, //번역대상
    InitializeCharacterstatCoinCount = 95,
    BuyCharacterstatMaxCount = 96,
    BuyCharacterstatCoinType = 97, //번역대상
    BuyCharacterstatCoinCount = 98,
    ItemRandomStatCostType = 99, //번역대상
    ItemRandomStatCostCount = 100,
    /// <summary>
    /// StageBuff1 to StageBuff3 are 101 to 103, so each value is its suffix plus 100.
    /// </summary>
    StageBuff1 = 101, //번역대상
    StageBuff2 = 102, //번역대상
    StageBuff3 = 103, //번역대상
    PveRankClearGiftItemExpireTime = 104,
    UseMysteryCrystalNeedRank = 105,
    MysteryCrystalItemId = 106,
    DailyAchievementCount = 107,
    InitializeDailyAchievement = 108,
    RecommendFriendAccessDay = 109,
    RecommendFriendUpperLevel = 110,
    RecommendFriendLowerLevel = 111,
    /// <summary>
    /// FriendMaxCount (112) and FriendsMaxCount (61) are different keys with different values,
    /// despite their near-identical names.
    /// </summary>
    FriendMaxCount = 112,
    RequestFriendsCount = 113,
    RecommendFriendCount = 114,
    GiftItemIndex = 115,
    GiftItemCount = 116,
    GiftItemExpireTime = 117,
    CharacterNameStringMin = 118,
    CharacterNameStringMax = 119,
    OfflineDayCheck = 120,
    MiniGameDailyRewardCount = 121,
    MiniGameResetTime = 122,
    MiniGameCoolTime = 123,
    /// <summary>
    /// MiniGameRewardGroup1 to MiniGameRewardGroup5 are 124 to 128, so each value is its suffix
    /// plus 123.
    /// </summary>
    MiniGameRewardGroup1 = 124,
    MiniGameRewardGroup2 = 125,
    MiniGameRewardGroup3 = 126,
    MiniGameRewardGroup4 = 127,
    MiniGameRewardGroup5 = 128,
    EnchantMaterialCount = 129,
    /// <summary>
    /// Start, End and Group keys with the same suffix are three apart. For example Start2 is 131,
    /// End2 is 134 and Group2 is 137.
    /// </summary>
    ConnectRewardStart1 = 130,
    ConnectRewardStart2 = 131,
    ConnectRewardStart3 = 132,
    ConnectRewardEnd1 = 133,
    ConnectRewardEnd2 = 134,
    ConnectRewardEnd3 = 135,
    ConnectRewardGroup1 = 136,
    ConnectRewardGroup2 = 137,
    ConnectRewardGroup3 = 138,
    ConnectRewardResetTime = 139,
    EnchantMaxLevel = 140,
    Arena8GraphRange = 141,
    RaidOpenTime = 142,
    RaidCloseTime= 143,
    RaidPlayCount = 144,
    InitializeRaidPlayCount = 145,

    /// <summary>
    /// Numbering resumes at 146 after the blank line, because each value is explicit rather than
    /// counted from position. Keys 146 to 159 form one unbroken run of expiry settings.
    /// </summary>
    ConnectRewardExpireTime = 146,
    MiniGanmeRewardExpireTime = 147,
    AttendanceRewardExpireTime = 148,
    AchievementRewardExpireTime = 149,
    DailyMissionRewardExpireTime = 150,
    QuestRewardExpireTime = 151,
    QuestSpecialRewardExpireTime = 152,
    ArenaWinRewardExpireTime = 153,
    ArenaSerialWinRewardExpireTime = 154,
    ArenaRankRewardExpireTime = 155,
    ArenaDailyWinRewardExpireTime = 156,
    PveStarRewardExpireTime1 = 157,
    PveStarRewardExpireTime2 = 158,
    PveStageClearRewardExpireTime = 159,
    EnchantTutorialWeapon = 160,
    EnchantTutorialMaterial = 161,
    EnchantTutorialCost = 162,

    ServeyOnOff = 163,

    ServeyRewardItemId = 164,
    ServeyRewardItemCount = 165,

    notused_166 = 166,

    notused_167 = 167,

    /// <summary>
    /// The enum fixes only the key number. Nothing here records whether the setting behind a key is
    /// a number or text.
    /// </summary>
    SurveyURL = 168,

    ItemGroupEffect_None = 169,
    ItemGroupEffect_Normal = 170,
    ItemGroupEffect_Special = 171,
    ItemGroupEffect_LightFx = 172,
    FriendMailExpireTime = 173,
    notused_174 = 174,
    
    notused_175 = 175,

    ChapterOpenLimit = 176,

    QuickClearLeft = 177,
    QuickClearRight = 178,
    QuickClearBuffGoldID = 179,
    QuickClearBuffExpID = 180,
    QuickClearBuffItemID = 181,
    QuickClearGoldOutput = 182,
    
    /// <summary>
    /// ReviewStageId01 to ReviewStageId03 (183 to 185) pair by suffix with ReviewCondition01 to
    /// ReviewCondition03 (225 to 227), so each condition key is its stage key plus 42.
    /// </summary>
    ReviewStageId01 = 183,
    ReviewStageId02 = 184,
    ReviewStageId03 = 185,
    ConsumerRightofDefenseURL = 186,
    StoreURL = 187,
    HonorMaxString = 188,
    HonorMaxValue = 189,
    TutorialWeapon = 190,
    TutorialMaterial = 191,
    TutorialCost = 192,
    
    EnchantWeaponCount = 193,
    EnchantMaterialValue = 194,
    EvolveWeaponCount = 195,
    EvolveMaterialCount = 196,

    /// <summary>
    /// Material keys 197 and 198 pair, in the same order, with count keys 199 and 200. So each
    /// count key is its material's value plus 2.
    /// </summary>
    EvolveMaterial1 = 197,
    EvolveMaterial2 = 198,

    EvolveMaterial1Count = 199,
    EvolveMaterail2Count = 200,

    ArenaSeasonWeek = 201,
    ArenaFreeSeasonTime = 202,

    RankListLoadCount = 203,
    RankListLoadLimit = 204,

    /// <summary>
    /// This Min/Max pair is adjacent, 205 and 206, like the earlier block, but it sits far from
    /// that block.
    /// </summary>
    MinFreezeDuration = 205,
    MaxFreezeDuration = 206,

    DailyRaidTakingPartInCount = 207,

    ArenaChainWinnigPointLimit = 208,
    
    /// <summary>
    /// The three ChatBust keys are 209, 210 and 211.
    /// </summary>
    ChatBustTimeLimit = 209,
    ChatBustCount = 210,
    ChatBustPaneltyDelay = 211,

    EmulLoggingUrl = 212,
    RaidMatchingTime = 213,

    RaidMatchingTimeOut = 214,
    StoreURLApple = 215,

    InventoryAddCount = 216, // 강화석 추가 구매
    InventoryAddPrice = 217, // 강화석 추가 구매 가격배율
    InventoryAddLimited = 218, // 강화석 추가 구매 가격 한도

    StatPointPageMax = 219, // 스텟페이지 MAX
    BuyStatPointPageCoinType = 220,
    BuyStatPointPageCoinCount = 221,
    SaveCharacterstatCoinType = 222,
    SaveCharacterstatCoinCount=223,

    CriterrionMaxAimFOV = 224,

    ReviewCondition01 = 225,
    ReviewCondition02 = 226,
    ReviewCondition03 = 227,

    OtpExpiredTime = 228,

    ConditionWinCountGetArenaBox = 229,

    /// <summary>
    /// The three InstantComplet keys are not contiguous. K is 230 and G is 231, but C is 365, so
    /// they cannot be reached from one another by a fixed offset.
    /// </summary>
    InstantCompletK = 230,
    InstantCompletG = 231,

    ConditionCountGetStarBox = 232,

    CharacterInfoViabilityScale = 233,
    CharacterInfoViabilityAttack = 234,

    BattleFatigueWinCount = 235,
    BattleFatigueValue = 236,
    BattleFatigueDuration = 237,

    ArenaBoxSlotMax = 238,

    ShopResetTime = 239,
    ShopResetDay = 240,

    MaxSuccessiveWin = 241,

    WaitSecPushArenBoxOpen = 242,

    MatchWaitTime = 243,
    ArenaBoxTutorialItemId = 244,

    BattleResultSkillMaxGraph = 245,

    SkillCancelDelay = 246,
    
    dailytap = 247,

    EnchantTutorialItemId = 248,
    EvolveTutorialItemId = 249,

    RivalRankingMaxMember = 250,

    LocalBroadcastingWinnings = 251,
    NationalBroadcastingWinnings = 252,

    //길드 UI 오픈
    GuildNameStringMin = 253,
    GuildNameStringMax = 254,
    notused_255 = 255,
    notused_256 = 256,
    notused_257 = 257,
    notused_258 = 258,
    notused_259 = 259,
    notused_260 = 260,
    
    GuildCoinBuyGoldValue = 261,
    GuildCoinBuyCoinValue = 262,

    FriendlyMatchRequestTimeOut = 263,

    PreventionDailyLimitProductRefreshSec = 264,

    DailyLimitProductRefreshCostType = 265,

    DailyLimitProductRefreshCostValue = 266,

    DailyLimitProductRefreshCostBase = 267,

    notused_268 = 268,
    notused_269 = 269,
    notused_270 = 270,
    notused_271 = 271,
    notused_272 = 272,
    notused_273 = 273,
    notused_274 = 274,
    notused_275 = 275,
    notused_276 = 276,
    notused_277 = 277,
    notused_278 = 278,
    notused_279 = 279,
    
    ProbabilityExpose = 280,

    ItemBookMaxArenaShow = 281,//아이템도감 아레나 설정

    RecentBattleResultMax = 282,//아레나 최근전적 최대 전적 갯수

    CheatingWarningOnOff = 283,

    notused_284 = 284,

    ShieldAttackRate = 285,//방어구 터치공격시

    StarBoxRewardStackCount = 286,

    NewYearEventOnOff = 287,

    ChangeGuildNameCashCount = 288,

    ChangeCharacterNameCashCount = 289,

    GoldenArrowMax = 290,

    GoldenArrowRewardMin = 291,

    GoldenArrowRewardMax = 292,

    NormalNationalRankPoint = 293,

    SpecialNationalRankPoint = 294,

    RivalRankingDay = 295,

    GoldenArrowRewardGroup = 296,

    NationalPlayerRankCount = 297,
    
    HeroicRaidLevelLimit = 298,

    GuildWarClaimCoin = 299,

    GuildWarAttackCoin = 300,

    GuildWarReparationRate = 301,

    GuldWarBasicReward = 302,

    GuldWarTime = 303,

    GuldWarTruceTime = 304,

    GuildWarBattlePoint = 305,

    GuildWarAttackPoint = 306,

    GuildWarAttackDailyLimit = 307,

    StealGoldCount = 308,

    StealChanceCount = 309,

    StealPlayCount = 310,
    
    InitializeStealPlayCount = 311,

    UserToBotStealSuccessRate = 312,

    UserToBotStealGoldCount = 313,

    BotToUserStealAttemptRate = 314,

    BotToUserStealSuccessRate = 315,

    BotToUserStealGoldCount = 316,

    StealBeAttackedMaxCount = 317,

    StealBeAttackedMaxCountSwitch = 318,

    TempGuildCoinMax = 319,

    TempGuildCoinGiveMin = 320,

    PracticeHowlongKeep = 321,

    EventAchievementOnOff = 322,

    EventAchievementTarget = 323,

    AdsCooltimeForReward = 324,

    AdsErasableBoxSecs = 325,

    ShowAgreement = 326,

    notused_327 = 327,

    MacroTiltRule = 328,

    FirstPurchaseGoldIngotEventFlag = 329,

    FirstPurchaseGoldIngotEventTabInfo = 330,

    ChinaCustomerCenterQQid = 331,

    StoreURLAppleChina = 332,

    EmulLoggingUrlDEV = 333,

    /// <summary>
    /// Survival keys run from 334 to 383. Only the FirstPurchaseGold, HeroicRaidOnOff,
    /// InstantCompletC and draw-limit keys (362 to 367) are interleaved among them.
    /// </summary>
    SurvivalGearRank =334,

    SurvivalCharacterLevel = 335,

    SurvivalOpenTimeM = 336,

    SurvivalCloseTimeM = 337,

    SurvivalOpenTimeH = 338,

    SurvivalGoldenArrowCount = 339,

    SurvivalUserMax = 340,

    SurvivalStartUserCount = 341,

    SurvivalCountDownTotal = 342,

    SurvivalCountDownLast = 343,

    SurvivalBattleTime = 344,

    SurvivalPointCalTimeVariable = 345,

    SurvivalPointCalKillVariable = 346,
    
    SurvivalPointCalGetawayVariable = 347,

    SurvivalPointCalChaseVariable = 348,

    SurvivalPointCalRankVariable = 349,

    SurvivalBetaSwitch = 350,

    SurvivalGetawayReadyTime = 351,

    SurvivalGetawayTakeTime = 352,

    SurvivalGetawayHoldTime = 353,

    SurvivalGetawaySkillId = 354,

    SurvivalSkillCostTypeId = 355,

    SurvivalSkillCostCount = 356,

    /// <summary>
    /// The Survival season keys 357 to 361 mirror the Arena ones by name. The Arena set is split
    /// between ArenaSeasonDay 85, ArenaSeasonTime 86 and ArenaRewardExpireTime 87 and
    /// ArenaSeasonWeek 201 and ArenaFreeSeasonTime 202, while the Survival set is one run.
    /// </summary>
    SurvivalSeasonDay = 357,

    SurvivalSeasonTime = 358,

    SurvivalRewardExpireTime = 359,

    SurvivalSeasonWeek = 360,

    SurvivalFreeSeasonTime = 361,

    FirstPurchaseGoldRewardId = 362,

    FirstPurchaseGoldRewardCnt = 363,
    
    HeroicRaidOnOff = 364,

    InstantCompletC = 365,

    InitializeDrawLimitCount = 366,

    DrawLimitCount = 367,

    SurvivalChoiceCount = 368,

    SurvivalBasicChaseRate = 369,

    SurvivalTimeOutSec = 370,

    SurvivalOpen = 371,

    SurvivalChoiceCount2 = 372,

    /// <summary>
    /// The alter-reward keys come in three triples, each in Kill, Time, Point order: Active 373 to
    /// 375, CostType 376 to 378 and CostCount 379 to 381. So a kind's CostType is its Active value
    /// plus 3, and its CostCount is its Active value plus 6.
    /// </summary>
    SurvivalKillAlterRewardActive = 373,

    SurvivalTimeAlterRewardActive = 374,
    
    SurvivalPointAlterRewardActive = 375,
    
    SurvivalKillAlterRewardCostType = 376,
    
    SurvivalTimeAlterRewardCostType = 377,

    SurvivalPointAlterRewardCostType = 378,

    SurvivalKillAlterRewardCostCount = 379,
    
    SurvivalTimeAlterRewardCostCount = 380,

    SurvivalPointAlterRewardCostCount = 381,

    SurvivalKillRewardActive = 382,

    /// <summary>
    /// At 383 this is the highest value, so a new key takes 384 or above. C# accepts a duplicate
    /// number, but two names would then be equal, and Enum.ToString would print one of them for
    /// both.
    /// </summary>
    SurvivalTimeRewardActive = 383,
}
