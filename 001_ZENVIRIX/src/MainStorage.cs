/*
 * Declares shared definitions for the game client: a parameterless callback delegate, enums for
 * platforms, Unity layers, localized text keys, maps, shop, league, quests and RPC, two purchase
 * structs, and MainStorage, a static holder of battle and matching objects. The code runs no
 * logic. Each enum gives names to fixed integers. Where a member has no explicit value it takes
 * the previous value plus one, so inserting, removing or reordering members in such a run
 * renumbers everything after them. MainStorage's fields are not set here, so code that reads them
 * relies on other code assigning them first.
 */
using System;
using UnityEngine;
using System.Resources;
using System.IO;

/// <summary>
/// Takes no arguments and returns nothing, so any parameterless void method or lambda can be
/// assigned to it. Invoking a variable of this type while it is null throws a
/// NullReferenceException.
/// </summary>
public delegate void OnEndCallback();

/// <summary>
/// Values start at 1 and jump to 99 for Etc. A default OSType is therefore 0, which matches no
/// member, and a cast from an int in the gap, such as 50, gives an unnamed value rather than an
/// error.
/// </summary>
public enum OSType
{
	iOS = 1,
	Android = 2,
	Tizen = 3,
	Windows = 4,
	Etc = 99,
}

/// <summary>
/// Values run implicitly from 0 to 31, one per Unity layer slot, so a member can be cast to an int
/// layer index. Shifting 1 by that index gives its layer-mask bit: HUD is 8, and 1 &lt;&lt; 8 gives
/// mask 256.
/// </summary>
public enum Layers
{
    Default = 0,
    TransparentFX,
    IgnoreRaycast,
    Noname3,
    Water,
    UI,                 //5
    Noname6,
    Noname7,
    HUD,
    CutScene,
    NPC,                //10
    BattleUI,           //11   
    /// <summary>
    /// Follows BattleUI, which is 11, so this member evaluates to 12 and Noname13 evaluates to 13.
    /// </summary>
    Noname11,
    Noname13,
    Terrain,
    Fragile,            //15
    MiddleView,
    FarView,
    CloudView,
    Enemy,
    HUDEffect,
    Arrow,              //21
    WorldUI,            //22
    Ally,
    DamageUI,
    SummonClone,
    MapEnv,             //26
    Noname27,
    Noname28,
    Noname29,
    Cape,
    TutorialTarget      //31
}

/// <summary>
/// Keys for localized text. Members up to LACK_GOLDARROW carry explicit values 1 to 248. Every
/// later member has no value and counts on from 248, so adding or removing one there shifts every
/// value below it and leaves the trailing number comments out of step.
/// </summary>
public enum L10nStr
{
    NAME = 1,
    BATTLE_SSWIN = 2,
    BATTLE_SSWIN_FAILED = 3,
    LVUP_GOLDEN_ARROW = 4,
    LVUP_ATT_UP = 5,
    LVUP_HEALTH_UP = 6,
    VGROW_NONE = 7,
    VGROW_EVOLUTION = 8,
    VGROW_GROWTH = 9,
    VITEM_ELV = 10,
    LACK_GOLD = 11,
    ALCHEMIST_TALK01 = 12,
    ALCHEMIST_TALK02 = 13,
    ALCHEMIST_TALK03 = 14,
    ALCHEMIST_TALK04 = 15,
    ALCHEMIST_TALK05 = 16,
    ALCHEMIST_TALK06 = 17,
    ALCHEMIST_TALK07 = 18,
    ENCHANT = 19,
    ENCHANT_FAIL = 20,
    ENCHANT_NOSELECT_MATERIAL = 21,
    ENCHANT_NOSELECT_TARGET = 22,
    ENCHAT_SELECT_TARGET = 23,
    ENCHAT_SELECT_MATERIAL = 24,
    ENCHAT_PLAYING = 25,
    ENCHAT_FINISH = 26,
    UPRANK_FAIL = 27,
    UPRANK_CONDITION_FINISH = 28,
    UPRANK_NOSELECT_TARGET = 29,
    UPRANK_WANT_MAXECNHANTITEM = 30,
    UPRANK_LACK_MATERIAL = 31,
    UPRANK_PLAYING = 32,
    UPRANK_FINISH = 33,
    GROW_FAIL = 34,
    GROW_CAN = 35,
    GROW_MAX = 36,
    GROW_PLAYING = 37,
    GROW_FINISH = 38,
    EVOL_FAIL = 39,
    EVOL_CAN = 40,
    EVOL_LACK_INTIMACY = 41,
    EVOL_NO_MAXGROW = 42,
    EVOL_MAX = 43,
    EVOL_PLAYING = 44,
    EVOL_FINISH = 45,
    INVEN_TAB_0 = 46,
    INVEN_TAB_1 = 47,
    INVEN_TAB_2 = 48,
    INVEN_TAB_3 = 49,
    INVEN_TAB_4 = 50,
    INVEN_TAB_5 = 51,
    INVEN_TAB_1_1 = 52,
    INVEN_TAB_1_2 = 53,
    INVEN_TAB_1_3 = 54,
    INVEN_TAB_2_1 = 55,
    INVEN_TAB_2_2 = 56,
    INVEN_TAB_2_3 = 57,
    INVEN_TAB_2_4 = 58,
    INVEN_TAB_2_5 = 59,
    INVEN_TAB_2_6 = 60,
    INVEN_TAB_3_1 = 61,
    INVEN_TAB_3_2 = 62,
    INVEN_TAB_4_1 = 63,
    INVEN_TAB_4_2 = 64,
    INVEN_TAB_4_3 = 65,
    INVEN_TAB_4_4 = 66,
    INVEN_TAB_4_5 = 67,
    INVEN_TAB_5_1 = 68,
    INVEN_TAB_5_2 = 69,
    INVEN_TAB_5_3 = 70,
    INVEN_CATEGORY_ETC = 71,
    ITEMPOPUP_TITLE01 = 72,
    ITEMPOPUP_TITLE02 = 73,
    ITEMPOPUP_TITLE03 = 74,
    NOTIMPLIMENT = 75,
    NOTIMPLIMENT_DETAIL = 76,
    ITEMPOPUP_EQUIP = 77,
    ITEMPOPUP_UNEQUIP = 78,
    ITEMPOPUP_ENCHAT = 79,
    ITEMPOPUP_SOCKET = 80,
    ITEMPOPUP_OPEN = 81,
    ITEMPOPUP_SELL = 82,
    SUMMONER_TALK01 = 83,
    SUMMONER_TALK02 = 84,
    SUMMONER_TALK03 = 85,
    SUMMONER_TALK04 = 86,
    SUMMONER_TALK05 = 87,
    SUMMONER_TALK06 = 88,
    SUMMONER_TALK07 = 89,
    SUMMONER_TALK08 = 90,
    UPRANK_MSG01 = 91,
    UPRANK_MSG02 = 92,
    TUTORIAL_01 = 93,
    TUTORIAL_02 = 94,
    TUTORIAL_03 = 95,
    TUTORIAL_04 = 96,
    TUTORIAL_05 = 97,
    TUTORIAL_06 = 98,
    TUTORIAL_07 = 99,
    TUTORIAL_08 = 100,
    TUTORIAL_09 = 101,
    TUTORIAL_10 = 102,
    TUTORIAL_11 = 103,
    LEVEL = 104,
    INFO_RANK_ACCRANK = 105,
    INFO_RANK_WEEKRANK = 106,
    INFO_RANK_DAYRANK = 107,
    INFO_PVP_BATTLECOUNT = 108,
    INFO_PVP_BESTSUCCESSIVE = 109,
    INFO_PVP_NOWSUCCESSIVE = 110,
    INFO_PVE_SCENARIOPLAING = 111,
    INFO_PVE_MONSTERKILLCOUNT = 112,
    INFO_PVE_BOSSMONSTERKILLCOUNT = 113,
    RANKINGNUMBER = 114,
    BATTLE_COUNT = 115,
    SUCCESSIVE = 116,
    MONSTER_COUNT = 117,
    DIFFICULT_NORMAL = 118,
    DIFFICULT_HARD = 119,
    DIFFICULT_VERYHARD = 120,
    ENCHANT_RANDOMOPTION = 121,
    ENCHANT_RANDOMSET = 122,
    SUBCATEGORY_HELMET = 123,
    SUBCATEGORY_CHEST = 124,
    SUBCATEGORY_VAMBRACE = 125,
    SUBCATEGORY_BOOTS = 126,
    SUBCATEGORY_ACCESSORY = 127,
    SUBCATEGORY_FACE = 128,
    SUBCATEGORY_HAIR = 129,
    SUBCATEGORY_TOP = 130,
    SUBCATEGORY_ARM = 131,
    SUBCATEGORY_BOTTOM = 132,
    SUBCATEGORY_HAIRBAND = 133,
    SUBCATEGORY_EPAULET = 134,
    SUBCATEGORY_HORSE = 135,
    SUBCATEGORY_WOLF = 136,
    SUBCATEGORY_TIGER = 137,
    SUBCATEGORY_BEAR = 138,
    SUBCATEGORY_BUFFALO = 139,
    SUBCATEGORY_SADDLE = 140,
    SUBCATEGORY_DRESS = 141,
    SUBCATEGORY_HOOF = 142,
    SUBCATEGORY_FOOD = 143,
    SUBCATEGORY_ARROW = 144,
    SUBCATEGORY_BUFF = 145,
    SUBCATEGORY_MOSTERCARD = 146,
    SUBCATEGORY_GEM = 147,
    SUBCATEGORY_UPRANKMATERIAL = 148,
    SUBCATEGORY_GOLD = 149,
    SUBCATEGORY_GOLDBAR = 150,
    SUBCATEGORY_GOLDARROW = 151,
    SUBCATEGORY_HONOR = 152,
    SUBCATEGORY_RANDOMBOX = 153,
    SUBCATEGORY_SHORBOW = 154,
    SUBCATEGORY_LONGBOW = 155,
    SUBCATEGORY_MULTIBOW = 156,
    SUBCATEGORY_CROSSBOW = 157,
    ITEMINFO_BOWATTRIBUTE = 158,
    TIME_HMS = 159,
    DATE_YMD = 160,
    SUCCESSIVE_REVIEVE = 161,
    TIME_HM = 162,
    RANDOMSHOP_EQUIP = 163,
    RANDOMSHOP_EQUIP_MSG = 164,
    CHARACTERSELECT_WARNING = 165,
    CHARACTERSELECT_DELETE = 166,
    ITEMOPTION_ATTACK = 167,
    ITEMOPTION_CRITICALATTACK = 168,
    ITEMOPTION_CRITICALDEFENSE = 169,
    ITEMOPTION_CRITICALEVADE = 170,
    ITEMOPTION_CRITICALRATE = 171,
    ITEMOPTION_DEFENSE = 172,
    ITEMOPTION_EXTRAEXP = 173,
    ITEMOPTION_HEALTH = 174,
    ITEMOPTION_LEAGUEPOINT = 175,
    ITEMOPTION_SHIELD = 176,
    ITEMOPTION_VEHICLEMOVESPEED = 177,
    ITEMOPTION_WEAPONRELOADTIME = 178,
    ITEMOPTION_PERAIMCANCELRATE = 179,
    ITEMOPTION_PERAIMDURATION = 180,
    ITEMOPTION_PERATTACK = 181,
    ITEMOPTION_PERCRITICALATTACK = 182,
    ITEMOPTION_PERCRITICALDEFENSE = 183,
    ITEMOPTION_PERCRITICALEVADE = 184,
    ITEMOPTION_PERCRITICALRATE = 185,
    ITEMOPTION_PERDEFENCE = 186,
    ITEMOPTION_PEREXTRAEXP = 187,
    ITEMOPTION_PERHEALTH = 188,
    ITEMOPTION_PERLEAGUEPOINT = 189,
    ITEMOPTION_PERPULLINGTIME = 190,
    ITEMOPTION_PERSHIELD = 191,
    ITEMOPTION_PERWEAPONRELOADTIME = 192,
    STAGEINFO_REWARD_EXP = 193,
    STAGEINFO_REWARD_GOLD = 194,
    CHATTING_CHANNEL = 195,
    COMMON_FRACTION = 196,
    SKILLTREE_INFODESC = 197,
    SHOP_ITEMCOUNT = 198,
    SKILLFUNCTION_NONE = 199,
    SKILLFUNCTION_CHANGEBULLET = 200,
    SKILLFUNCTION_TAKEDAMAGEPER = 201,
    SKILLFUNCTION_TAKEDAMAGEVAL = 202,
    SKILLFUNCTION_DEBUFFDAMAGEPER = 203,
    SKILLFUNCTION_DEBUFFDAMAGEVAL = 204,
    SKILLFUNCTION_HEALPER = 205,
    SKILLFUNCTION_HEALVAL = 206,
    SKILLFUNCTION_SHIELDRECOVERYPER = 207,
    SKILLFUNCTION_SHIELDRECOVERYVAL = 208,
    SKILLFUNCTION_SHIELDIGNOREDMGPER = 209,
    SKILLFUNCTION_BOWSTRINGMISS = 210,
    BATTLESHOP_TOOLTIP_REQLEVEL = 211,
    BATTLESHOP_TOOLTIP_BUYPRICE = 212,
    BATTLESHOP_TOOLTIP_HAVECOUNT = 213,
    SLIM_NAME = 214,
    STANDARD_NAME = 215,
    HEAVY_NAME = 216,
    SLIM_DESC = 217,
    STANDARD_DESC = 218,
    HEAVY_DESC = 219,
    LEAGUE_RANK_REWARD_MAIL_TITLE = 220,
    LEAGUE_STREAK_REWARD_MAIL_TITLE = 221,
    REJOIN_TITLE = 222,
    REJOIN_DESC = 223,
    STREAK_REJOIN_TITLE = 224,
    STREAK_REJOIN_DESC = 225,
    MATCH_SUCCESSIVEWIN = 226,
    MATCH_BATTLECOUNT = 227,
    MATCH_BATTLESCORE = 228,
    MATCH_WINRATE = 229,
    MATCH_RANKING = 230,
    MATCH_SCORE = 231,
    MATCH_SEARCHTARGET = 232,
    MATCH_COUNTDOWN = 233,
    TIME_MS = 234,
    SUCCESSIVEWIN_REWARDITEM = 235,
    PERCENT = 236,
    SHOP_BUY_POPUP_DESC = 237,
    DIFFICULT_CHALLENGE = 238,
    SHOP_BUY_POPUP_TITLE = 239,
    ITEM_GRADE_1 = 240,
    ITEM_GRADE_2 = 241,
    ITEM_GRADE_3 = 242,
    ITEM_GRADE_4 = 243,
    /// <summary>
    /// Max is 244, but it is not the largest value. The members declared after it run from 245 up
    /// to FreeCash at 359.
    /// </summary>
    Max = 244,
    COMMON_FRACTION_COLOR = 245,
    LACK_GOLDBAR = 246,
    LACK_HONOR = 247,
    LACK_GOLDARROW = 248,
    /// <summary>
    /// This is the first implicit member, so it is 249. Counting on, TOOLTIP_ENCHANTLIMIT_UNLOCKLV
    /// is 34 steps later and lands on 283, as its comment says.
    /// </summary>
    LACK_MONEY,
    MAINCHARACTER,
    COMMON_ENCHANT,
    LACK_ENCHANTSTON,
    LEVEL_MINMAX,
    MAKEITEM_STAT,
    COMMON_LACK_MONEYCHARGE,
    ITEM_SALE_TITLE,
    ITEM_SALE_DESC,
    FRIEND_NOWACCESSS,
    DATE_ELAPSED_DAY,
    TIME_ELAPSED_HOUR,
    TIME_ELAPSED_MINUTE,
    TIME_ELAPSED_30DAY,
    NOT_USED1,
    NOT_USED2,
    GUILD_01,
    GUILD_02,
    GUILD_03,
    GUILD_04,
    GUILD_05,
    GUILD_06,
    GUILD_07,
    GUILD_08,
    GUILD_09,
    GUILD_10,
    BOW_OPTION01,
    BOW_OPTION02,
    BOW_OPTION03,
    BOW_OPTION04,
    CROSSBOW_OPTION01,
    CROSSBOW_OPTION02,
    CROSSBOW_OPTION03,
    CROSSBOW_OPTION04,
    TOOLTIP_ENCHANTLIMIT_UNLOCKLV, // 283
    WORLDMAPCLEAR_NEXTMOVE_DESC,
    COMMON_POPUP_TITLE,
    COMMON_POPUPBUTTON_OK,
    COMMON_POPUPBUTTON_CANCEL,
    SUBCATEGORY_COMPOSITEBOW,
    SUBCATEGORY_REPEATCROSSBOW,
    SUBCATEGORY_HANDCROSSBOW,
    GUILD_GRADE_1,
    GUILD_GRADE_2,
    GUILD_GRADE_3,
    LEVEL_FORMAT,
    GUILD_MEMBER_FORM, //295
    GUILD_LIST_LIMIT_NUM_COLOR,
    GUILD_LIST_NORMAL_NUM_COLOR,
    GUILD_LIST_LIMIT_STATE_COLOR,
    GUILD_LIST_NORMAL_STATE_COLOR,
    ITEM_GRADE_COLOR1,
    ITEM_GRADE_COLOR2,
    ITEM_GRADE_COLOR3,
    ITEM_GRADE_COLOR4,
    MANUFACTURE_NOTENGOUGH,
    MANUFACTURE_ENGOUGH,
    MYINFO_CHARINFO, // 306
    MYINFO_CHARINFO_BIG,
    TIME_FORM_HOUR,
    MISSION_NOCOUNT_RESULT, //309
    TASK_REWARD_MAIL_TITLE,
    TASK_HIDDEN_REWARD_MAIL_TITLE,
    SYSTEMOPERATOR, //312
    /// <summary>
    /// Follows SYSTEMOPERATOR at 312, so this None is 313, not 0. default(L10nStr) is 0, and no
    /// member holds 0.
    /// </summary>
    None,
    Attack,
    WeaponDamage,
    HealthPoint,
    ShieldPoint,
    IncreasePullingTimeByPercent,
    IncreaseReloadTimeByPercent,
    IncreaseObstructivePowerByPercent,
    ReduceDamageGapByPercent,
    IncreaseWeaponDamageByPercent,
    IncreaseTotalDamageByPercent,
    IncreaseTotalDamage,
    IncreaseSkillDamageByPercent,
    IncreaseSkillDurationByPercent,
    IncreaseFireArrowDamageByPercent,
    IncreaseFireArrowDurationByPercent,
    IncreaseIceArrowDamageByPercent,
    IncreaseIceArrowDurationByPercent,
    IncreasePoisonArrowDamageByPercent,
    IncreasePoisonArrowDurationByPercent,
    IncreaseLightningArrowDamageByPercent,
    IncreaseLightningArrowDurationByPercent,
    IncreaseHealthPointByPercent,
    ReduceSkillDamageByPercent,
    ReduceSkillDurationByPercent,
    ReduceFireArrowDamageByPercent,
    ReduceFireArrowDurationByPercent,
    ReduceIceArrowDamageByPercent,
    ReduceIceArrowDurationByPercent,
    ReducePoisonArrowDamageByPercent,
    ReducePoisonArrowDurationByPercent,
    ReduceLightningArrowDamageByPercent,
    ReduceLightningArrowDurationByPercent,
    ReduceKnockBackTimeByPercent,
    ReduceHorseKnockTimeByPercent,
    IncreaseBuffDamageByPercent,
    IncreaseBuffDurationByPercent,
    IncreaseHeadShotDamageByPercent,
    ReduceHeadShotDamageByPercent,
    IncreaseNakedShotDamageByPercent,
    ReduceNakedShotDamageByPercent,
    AddGoldPercent,
    PveResurrectionFree,
    ReducePullingTimeByPercent,
    ReduceReloadTimeByPercent,
    EnchantStone,
    FreeCash, //359
}

/// <summary>
/// Numbered apart from LocalLanguage. Casting between the two changes meaning:
/// (LocalLanguage)LangCode.EN has value 2, which is ZH_CN, and CN (3) becomes ZH_TW. Only KO and
/// JP/JA share their numbers.
/// </summary>
public enum LangCode
{
    KO = 0,
    JP = 1,
    EN = 2,
    CN = 3,
    TH = 4,
}

public enum LocalLanguage
{
    
    KO = 0,
    JA = 1,

    ZH_CN = 2,
    ZH_TW = 3,

    TH = 4,
    EN = 5,
    UG = 6,

    /// <summary>
    /// Holds 7, one past the members 0 to 6 above it. VI is set to 8 explicitly, so it sits beyond
    /// this marker, and no language member holds 7.
    /// </summary>
    _basic_max = 7,

    VI = 8,
}

public enum MapObjectType
{
	BLOCK = 0,
	DECORATION = 1,
	EFFECT = 2,
}

public enum MapBlockEventType
{
	ALWAYS = 0,
	BEFORE = 1,
	AFTER = 2,
}

public enum MapCullingType
{
	DYNAMIC = 0,
	STATIC_OPEN_WORLD = 1,
	STATIC_CLOSED_WORLD = 2,
}


public enum MapPatternType
{
	NEAR_VIEW = 0,
	MIDDLE_VIEW = 1,
	FAR_VIEW = 2,
	CLOUD = 3,
}

public enum MapAnimationType
{
	STATIC = 0,
	DYNAMIC = 1,
	UV = 2,
}

/// <summary>
/// None is declared last but is explicitly 0, so it is still the default value of this type.
/// Declaration order does not affect the values.
/// </summary>
public enum MapEngineAttach
{
	StartCutScenePoint = 1,
	Win_CutScenePointPve = 2,
    PVP_Win = 3,
	PVP_Victory = 4,
	PVP_Lose = 5,
	None = 0,
}

/// <summary>
/// Implicit values from 0 for None to 7 for HUD, so None is the default.
/// </summary>
public enum PlayerPrefabType
{
	None,
	Mob,
	MobRider,
	MobVehicle,
	Boss,
	PlayerHuman,
	PlayerVehicle,
    HUD
}

/// <summary>
/// End takes 7, one past Guest, which equals the number of login codes declared before it.
/// </summary>
public enum LoginCode
{
    GooglePlay = 0, 
    GameCenter = 1,
    Facebook = 2, 
    Kakao = 3, 
    KakaoGuest = 4,
    China = 5,
    Guest = 6,
    End
}

/// <summary>
/// Starts at 1, so a default ProductStatus is 0 and matches no member.
/// </summary>
public enum ProductStatus
{
    Normal = 1,
    SoldOut = 2,
    Ended = 3,
    Empty = 4
}

/// <summary>
/// Starts at 1 like ProductStatus, and FreeGacha is 5.
/// </summary>
public enum ProductType
{
	Normal = 1,
	Package = 2,
	Gacha = 3,
	Buff = 4,
    FreeGacha = 5,
}

public enum PriceType
{
	KRW = 1,
	USD = 2,
	JPY = 3
}

/// <summary>
/// Values rise from Demotion (0) through Remain (1) to Promotion (2), so comparing values orders
/// the outcomes.
/// </summary>
public enum LeagueStatus
{
    Demotion = 0,
    Remain,
    Promotion
}

/// <summary>
/// None is 0, so an unset RankType reads as None.
/// </summary>
public enum RankType
{
	None = 0,
	DailyExpRank = 1,
	WeeklyExpRank = 2,
	TotalExpRank = 3,
	PvPLeague = 4,
}

public enum RewardType
{
	PvPRankReward = 0,
	PvPSuccessiveWinReward = 1,
}

/// <summary>
/// Values are sparse: 11 to 16, then 26 to 28, then 99. Casting an int from a gap, such as 20,
/// yields an unnamed value without any error.
/// </summary>
public enum MarketType
{
	AppStore = 11,
	Google = 12,
	TStore = 13,
	Olleh = 14,
	LgOz = 15,
	Samsung = 16,

	Taptap = 26,

	AppleChina = 27,
	AndroidChina = 28,

	WindowEditor = 99
}

public enum ReachabilityStatus
{
    NotReachable = 0,
    ReachableViaWiFi = 1,
    ReachableViaWWAN = 2,
}

/// <summary>
/// The class is static, so each field is one program-wide slot shared by every reader and writer.
/// No field is set here, and each holds its type's default until other code assigns it, so the
/// interface-typed loader is null. A read before that assignment sees the default.
/// </summary>
public static class MainStorage
{	
	public static LoadingViewer BattleLoadingViewer;

	public static IOfflineProxyBattleLoader OfflineProxyBattleLoader;

	/// <summary>
	/// This field and SurvivalAnteroomAndMatchingView have the same type but are separate slots,
	/// and assigning one leaves the other unchanged.
	/// </summary>
	public static MatchSceneView AnteroomAndMatchingView;
	public static PVPMatchingRoomForm PVPMatchingRoomForm;
	public static PVPBattleReadyForm PVPBattleReadyForm;

	public static VehicleModel EnemyVehicleModel;

	public static ClientBattleController ClientBattleController;

	public static MatchSceneView SurvivalAnteroomAndMatchingView;
}
/// <summary>
/// Implicit values from None at 0 to Survival at 4. An unset MatchType reads as None.
/// </summary>
public enum MatchType
{
    None,
    PvPLeague,
    PvE,
    PvERaidBoss,
    Survival
}

/// <summary>
/// Explicit values 0 to 2, so Monster is the default.
/// </summary>
public enum ModeMonsterType
{
    Monster = 0,
    MiddleBoss = 1,
    BigBoss = 2,
}

/// <summary>
/// Implicit values 0 to 5, so MONSTER is the default and THE_MONSTER is 5.
/// </summary>
public enum MonsterObjectType
{
	MONSTER,
	VEHICLE,
	WEAPON,
	FRAGILE,
    EFFECT,
    THE_MONSTER,
}

/// <summary>
/// Unknown is 0 and is the default value.
/// </summary>
public enum NetworkPolicyType
{
    Unknown = 0,
    LobbyRpcException = 1,
    BattleRpcException = 2,
}

/// <summary>
/// Implicit values 0 to 5, from Ok to DropOut.
/// </summary>
public enum NoticeOptionType
{
	Ok,
	Ok_Cencel,
	SocialLoad,
	SocialDisConnect,
    LogOut,
    DropOut,
}

/// <summary>
/// Numbered apart from LoginCode: Kakao is 1 here but 3 there, and here no member holds 2 or 3.
/// Casting between the two enums is therefore not a conversion.
/// </summary>
public enum PlatformType
{
	Kakao = 1,
	Facebook = 4,
	Guest = 5,
	GameCenter = 6,
	GooglePlus = 7,
	Wechat = 8,
}

public enum PartsType
{
	WeakParts = 0,
	BreakableParts = 1,
	CancelParts = 2,
}

public enum PathKeyLocation
{
	None,
	Flying,
    ReachTarget,
	Falling,
	EndFalling
}

/// <summary>
/// All six fields are strings, including price, so the price stays as text with no parsing. Because
/// a struct has no initializers, any field left unset is null.
/// </summary>
public struct PurchaseParam
{
	public string marketProductId;
    public string price;
    public string currencyCode;
    public string transactionId;
    public string receipt;
    public string signature;
}

/// <summary>
/// Serializable lets Unity's serializer and JsonUtility read and write the public fields below.
/// </summary>
[Serializable]
public struct PurchaseResult
{
    public bool Success;
    public string Receipt;
    /// <summary>
    /// An unset field holds 0, which is PurchasingUnavailable. Its value alone does not show that a
    /// failure happened, so Success has to be checked first.
    /// </summary>
    public PurchaseFailureReason FailureReason;
    public string CurrencyCode;
    public string PriceString;
    public string PayType;
    public string Payload;
}

/// <summary>
/// Implicit values 0 to 6. PurchasingUnavailable is 0 and is also the default that
/// PurchaseResult.FailureReason holds when it is not set.
/// </summary>
public enum PurchaseFailureReason
{
    PurchasingUnavailable,
    ExistingPurchasePending,
    ProductUnavailable,
    SignatureInvalid,
    UserCancelled,
    PaymentDeclined,
    Unknown
}

/// <summary>
/// Inactive is 0 and is the default.
/// </summary>
public enum PvpWeakPointStatus
{
    Inactive,     
    Active
}

/// <summary>
/// NONE is declared last and equals 5. The default value 0 is START, not NONE.
/// </summary>
public enum QUEST_STATE
{
    START,
    LINK,
    NOTICE,
    FINISH,
    END,
    NONE
}

/// <summary>
/// Explicit values 1 to 60, each used once and with no gaps, so no member holds 0. A default
/// QuestCode matches no quest.
/// </summary>
public enum QuestCode
{
	EquipAnySkill = 1,
	UseSkillArena = 2,
	SuccessHeadShotArena = 3,
	EnchantAnyGear = 4,
	EquipPassive = 5,
	Clear1by1 = 6,
	SuccessSkillCancel1by3 = 7,
	OpenMail = 8,
	SuccessBreakParts1by4 = 9,
	MakeFriendArranged = 10,
	JoinRaid = 11,
	Clear2by3 = 12,
	Clear2by4 = 13,
	Clear3by3 = 14,
	Clear3by4 = 15,
	AllPartBreakCampaign = 16,
	Clear4by3 = 17,
	Clear4by4 = 18,
	Skill3CancelCampaign = 19,
	Clear5by3 = 20,
	Clear5by4 = 21,
	LimitBreak = 22,
	Clear6by3 = 23,
	Clear6by4 = 24,
	SuccessAttackWeakArena = 25,
	OpenStarbox = 26,
	AllPartRareEquip = 27,
	PromoteArena1 = 28,
	GetArenaChest = 29,
	Clear1by4 = 30,
	Clear7by1 = 31,
	IceHeadShot2 = 32,
	Steal3 = 33,
	Clear7by2 = 34,
	WatchAds3 = 35,
	Emoticon3 = 36,
	NationalRankPoint10 = 37,
	Clear7by3 = 38,
	WatchTv1 = 39,
	GoldEnchant = 40,
	ShortHeadShot3 = 41,
	Clear7by4 = 42,
	PracticeDefeatedBattle3 = 43,
	ClearHeroRaid1 = 44,
	AttackWeakCombo2Arena = 45,
	AttackVehicleHead1Arena = 46,
	Clear8by1 = 47,
	AccuracyRate100Arena = 48,
	SetItem5 = 49,
	Clear8by2 = 50,
	RemainHealth50Arena = 51,
	HeadShotComboArena = 52,
	CostumeAllS = 53,
	Clear8by3 = 54,
	LightningShot3Arena = 55,
	ShieldBreakerArena = 56,
	GoldChestCollector = 57,
	Clear8by4 = 58,
	Clear6Rank1Raid = 59,
	RivalRankingRank1 = 60,
}

/// <summary>
/// Starts at 1, so a default value is unnamed.
/// </summary>
public enum REWARD_UI_TYPE
{
	ARENA = 1,
	CAMPAIGN = 2,
	RAID = 3,
}

/// <summary>
/// None is 0 and is the default.
/// </summary>
public enum RangeType
{
	None = 0,
	Close = 1,
	Far = 2,
}

/// <summary>
/// Explicit values 0 to 6 with None as the default.
/// </summary>
public enum RivalRankingState
{
	None = 0,
	Start = 1,
	End = 2,
	Result = 3,
	Join = 4,
	NoMeaning = 5,
	Closed = 6,
}

/// <summary>
/// Gold is 0, so an unset RevivalType reads as Gold.
/// </summary>
public enum RevivalType
{
	Gold = 0,
	GoldBar = 1,
}

/// <summary>
/// Explicit values 0 to 4. Remote is the default.
/// </summary>
public enum RpcRemoteType
{
    Remote = 0,
    OfflineProxy = 1,
    Local = 2,
    Notification = 3,
    Replay = 4,
}

/// <summary>
/// Lobby is 0 and is the default. Game is 1.
/// </summary>
public enum RpcServerType
{
	Lobby = 0,
	Game = 1,
}
