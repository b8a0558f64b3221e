using UnityEngine;
using System;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Only Tutorial has an explicit value. Each later member is one more than the previous, so Lobby
/// is 1 and ExitPureState is 21. Inserting a member shifts every value after it.
/// </summary>
public enum SceneStateId
{
    Tutorial = 0,
    Lobby,
    WorldStage, //ENUM_STATE.FIELD 에 해당
    RaidMatch, //ENUM_STATE.PVERAID 에 해당
    CommonSceneLoading,  // 각 Center -> 각 Room 분기점 Loading 씬
    PvpAnteroom,  //Singleton PvpAnteroomState 유지시간은 진입시~Lobby 이동시(즉 매칭 잡힌 이후)
    PvpMatching,  //Singleton PvpMatchingState 등록시~GetUpdate성공-GetInfo 기전
    PvpReplay,    //Singleton PvpReplayState 등록시~GetUpdate성공-GetInfo 기전
    CommonBattle,
    SingleBattle, // CommonBattle 진입전 
    GotoLobby,
    GotoPvpReady,
    GotoPveReady,
    GotoRaidReady,
    GotoSurvivalReady,
    GotoSurvivalLobby,
    RestoreLobby,   //배틀 최초 진입시 로드등 재접속을 했을때
    Reconnect,
    SurvivalMatching,     // 생존전 매칭 상태
    SurvivalSceneLoading, // 생존전 매칭 완료 후 씬 로딩 상태
    SurvivalBattle,       // 생존전 배틀 상태
    ExitPureState,
}

public enum SceneType
{
    /// <summary>
    /// None is -1, so Main takes 0, the same value as default(SceneType). Pvp is 4 and Survival is
    /// 8.
    /// </summary>
    None = -1,
    Main,
    CI,
    LoginNetTest,
    Downloading,
    Pvp,
    Pve,
    LobbyNew,
    EmptyNew,
    Survival,
}

public enum ShakeStyle
{
    None = 0,   // 기본적으로 흔들림이 없음.
    BodyHit,    // 총알에 맞아서 흔들림.
    /// <summary>
    /// KnockBack is set to 3, so no member has the value 2. HorseHit follows as 4 and Buff as 8.
    /// </summary>
    KnockBack = 3, // 넉백
    HorseHit, // 말에 맞음
    UnstableAim, // 불안정 조준
    Attack,
    AI,
    Buff,
}

/// <summary>
/// 조준점에 대한 설정
/// </summary>
public enum ShooterType
{
    /// <summary>
    /// Me is 0, so default(ShooterType) is Me rather than a separate unset value.
    /// </summary>
    Me = 0,
    HumanAlly,
    HumanEnemy,
    Monster,
    SummonClone,
}

public enum ShopType
{
    None = 0,
    Equip = 1,
    Vehicle = 2,
    Costume = 3,
    Battle = 4,
}

/// <summary>
/// Members after NONE number implicitly from 1. The index comments in this enum (20, 26, 27, 30,
/// 45, 50, 51) hold only while no member is added or removed above them.
/// </summary>
public enum SkillFunction
{
    NONE = 0,
    ChangeBullet,
    TakeDamagePer,
    TakeDamageVal,
    DebuffDamagePer,
    DebuffDamageVal,
    HealPer,
    HealVal,
    ShieldRecoveryPer,
    ShieldRecoveryVal,
    ShieldIgnoreDmgPer,
    BowStringMiss,
    FireArrow,
    StatAddMoveSpeed,
    StatAddCriticalRate,
    TakeDamageIncWpnPer,
    TakeDotWpnPer,
    TakeDotWpnPerToHealth,
    IncAimSpeedPer,
    IncDotLengthPer,

    /// <summary>
    /// DecSkillCoolPer is 20 because nineteen implicit members come before it.
    /// </summary>
    DecSkillCoolPer,        //20. 스킬 재사용 대기시간 감소
    DecMountSpeedPer,
    DecAimSpeedPer,
    RumbleMainCameraPulse,
    TickFrequency,

    DisableAimColor,
    SpurItemEffect,            //26. 박차 아이템 사용 중
    MirrorImageItemEffect,   //27. 거울 아이템 사용 중
    GoldMultiple,
    ExpMultiple,
    ItemMultiple,               //30. 아이템 획득량 증가 연출
    TakeDamageValAdded,
    TakeDotVal,
    TakeDotValToHealth,
    TakeWpnIncresedDamage,
    TakeDamageValAddedFire,
    TakeDamageValAddedIce,
    TakeDotValLightning,
    TakeDotValToHealthPoison,
    TakeWpnIncresedDamageFire,

    DecMountSpeedPerIce,
    DecAimSpeedPerLightning,
    RumbleMainCameraPulsePoison,
    TakeDotValArrowRain,
    TakeWpnDecresedDamage,
    TakeReduceDamage,       //45. 데미지 감소 화면 연출
    ArenaGrowthStimulating,
    RaidGoldMultiple,
    RaidExpMultiple,
    RaidIncreaseAttackPoint,
    /// <summary>
    /// The comment says "This round" here and "Next Round" on the next member. This marks which
    /// round each raid effect applies to.
    /// </summary>
    RaidAddedRewardBoxCount,    //50. 습격전 추가보상 상자 드롭량 증가(This round)
    RaidReduceRevivalCost,          //51. 습격전 부활비용 감소(Next Round)
    BuffStatOptionDefenseIce,
    BuffStatOptionDefenseFire,
}

/// <summary>
/// 스킬 상태 종류
/// </summary>
public enum SkillStatus
{
    /// <summary>
    /// None and End are separate values, 0 and 3. Remove follows End as 4.
    /// </summary>
    None = 0, // 종료/비실행 상태
    Start, // 시작 상태(개시 상태)
    Doing, // 작동 상태(스팸 공격, 장전 시간 감소)
    End,   // 종료 상태
    Remove,
}

public enum SpOptConditionFunc
{
    /// <summary>
    /// The first member is 0 and has no explicit None. So default(SpOptConditionFunc) is
    /// PullingHit.
    /// </summary>
    PullingHit = 0,
    PullingEnd,
    WeakHit,
    AllAmmoHit,
    Hit,
    ManduUse,
    BabUse,
    ShadowBehit,
    SpurUse,
    PullingMiss,
    HeadBehit,
    HealthBelow,
    Behit,
    BattleStart,
    ShieldBelow,
    NoGroggyShot,
    ShadowUse,
};

public enum SpOptCycleType
{
    /// <summary>
    /// None is 0 and the members after it run to 8. RemoveAllDebuff is 8 here and 12 in
    /// SpOptEffectFunc, so the two enums cannot be cast to each other.
    /// </summary>
    None = 0,
    GainHP,
    GainHPTick,
    GainShield,
    GainShieldTick,
    BeHitedDamage,
    SkillCooltimeReduce,
    StackOverPower,
    RemoveAllDebuff,
};

public enum SpOptEffectFunc
{
    /// <summary>
    /// Values are implicit from 0, so NoGroggyCountRecover is 31. Healing and Heal, and HealShield
    /// and HealingShield, are distinct values.
    /// </summary>
    None = 0,
    ReloadTime,
    PullingTime,
    AttackPropTime,
    AttackWeakPvP,
    Attack,
    Healing,
    Heal,
    HealShield,
    CoolTime,
    ManduBonus,
    BabBonus,
    RemoveAllDebuff, // 히로폰 옵션
    AimCancelTime,
    HeadDamage,
    DamageToDot,
    DamageToAttackUp,
    FireDamage,
    IceDamage,
    ElecDamage,
    PoisonDamage,
    AllSkillDamage,
    FireAttack,
    IceAttack,
    ElecAttack,
    PoisonAttack,
    AllSkillAttack,
    PartsAttack,
    AttackWeakPvE,
    HealingShield,
    Damage,
    NoGroggyCountRecover, // 박차 버프로 인해 넉백 카운팅 증가
};

public enum SpOptState
{
    None = 0,
    Start,
    InProgress,
    End,
};

public enum SpecialOptionCode
{
    /// <summary>
    /// Codes start at 1, and each member has an explicit value from 1 to 37.
    /// </summary>
    Frenzy = 1,       // 광분     사격 방해   Stat_AimCancelTimePer 증가 시킴
    Charging = 2,     // 충전     준비 시간   Stat_ReloadTimePer 감소 시킴
    WeakAttack = 3,   // 약점공격 띄우기     Stat_PullingTimePer 감소 시킴
    SafetyAttack = 4, // 확실한 한방 약점 공격의 위력이 상승함 (약점 공격시 데미지 증가)
    BloodSuck = 5,    // 흡혈     지속 체력   STAT_HEALTHPOINT_HEAL_PER 감소 시킴
    Technique = 6,    // 기교     스킬 데미지
    EnhenceMandu = 7, // 만두설치 스킬 효과   +체력 회복량,+보호막 회복량 (스킬 하나가 적용됨) STAT_HEAL_MANDUBONUS   STAT_HEALTHPOINT_HEAL 통합, STAT_HEALTHPOINT_HEAL_PER
    EnhenceBab = 8,   // 주먹밥   스킬 효과   +체력 회복량,+보호막 회복량      STAT_HEAL_BABBONUS  STAT_HEALTHPOINT_HEAL 통합, STAT_HEALTHPOINT_HEAL_PER
    Gamble = 9,       // 일확천금
    Escape = 10,      // 뺑소니
    MissReward = 11,  // 실패의 보상  한발 당 보호막 회복 STAT_GAIN_BY_ZEROAMMO
    TuttleHead = 12,  // 돌대가리 단발 스킬 사용시 시간 이전효과를 가진 스킬이 있을 경우 스킬 재사용 대기시간 STAT_SKILLCOOLTIME   D 마이너스(-) 효과
    AvoidCrisis = 13, // 위기모면
    Patience = 14,    // 인내력   보호막 감소 STAT_SKILLDAMAGERESIST
    Revenge = 15,     // 복수심
    DefenceFire = 16,    // 불속성방어력 화염 피해 감소 (SKILL_DAMAGE_FIREPER)
    DefenceCold = 17,    // 냉기속성방어력 빙결 피해 감소(SKILL_DAMAGE_FROSTPER)
    DefenceElectric = 18, // 뇌전속성방어력 감전 피해 감소(SKILL_DAMAGE_SHOCKPER)
    DefencePoison = 19,   // 독속성방어력 ... (SKILL_DAMAGE_POISONPER)
    DefenceAllSkill = 20, // 스킬방어력 ... (SKILL_DAMAGE_PER)
    OffenceFire = 21,    // 화염공격력 불 피해량 ,지속시간 (SKILL_ATTACK_FIREPER)
    OffenceCold = 22,    // 냉기공격력 ... (SKILL_ATTACK_FROSTPER)
    OffenceElectric = 23, // 전기공격력 ... (SKILL_ATTACK_SHOCKPER)
    OffencePoison = 24,   // 독공격력 ... (SKILL_ATTACK_POISONPER)
    OffenceAllSkill = 25, // 스킬공격력 ... (SKILL_ATTACK_PER)
    EnhenceRaidWeakDestroy = 26, // 습격전 형태붕괴 데미지
    EnhenceRaidWeakAttack = 27,  // 습격전 형태붕괴 발동시 데미지
    EnhenceCampaignWeakDestroy = 28, // 무한모드 형태붕괴 데미지
    EnhenceCampaignWeakAttack = 29,  // 무한모드 형태붕괴 발동시 데미지
    RaidHealing = 30,                // 습격전 회복
    CampaignHealing = 31,            // 무한모드 회복
    RaidHealingShield = 32,          // 습격전 보호막 회복
    CampaignHealingShield = 33,      // 무한모드 보호막 회복
    EnhenceRaid1Attack = 34,         // 불의 장군 특화 1,  습격전에서 플레이어 기본 공격력 증가    [2016-08-08 OBT2, 신규 특화옵션]
    DecreaseRaid1Damage = 35,        // 불의 장군 특화 1', 불의 장군의 대화살에 받는 피해 감소    [2016-08-08 OBT2, 신규 특화옵션]
    EnhenceArena1Attack = 36,        // 아레나 특화 1,     아레나 기본 공격력 증가                 [2016-12-08 OBT, 신규 특화옵션]
    DecreaseArena1Damage = 37,       // 아레나 특화 1',    아레나 원거리 공격 피해 감소            [2016-12-08 OBT, 신규 특화옵션]
    
    /// <summary>
    /// None shares the value 0 with no other member and is declared after 37. Adding it at the end
    /// does not shift the explicit codes.
    /// </summary>
    None = 0
};

/// <summary>
/// 스펙 종류
/// Attack: 약점 공격 데미지 배율, 추가적으로 공격 자체를 증가시키지는 않음.
/// HP_RESTORED_AMOUNT: 회복 지속시간 증가.
/// </summary>
public enum Stat
{
    /// <summary>
    /// Values are implicit, so the //11 … //44 comments count from None = 0. An insertion above any
    /// of them makes those markers wrong.
    /// </summary>
    None = 0,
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
    IncreaseTotalDamage,      //11
    IncreaseSkillDamageByPercent,
    IncreaseSkillDurationByPercent,
    IncreaseFireArrowDamageByPercent,
    IncreaseFireArrowDurationByPercent,
    IncreaseIceArrowDamageByPercent,         //16
    IncreaseIceArrowDurationByPercent,
    IncreasePoisonArrowDamageByPercent,
    IncreasePoisonArrowDurationByPercent,
    IncreaseLightningArrowDamageByPercent,        //20
    IncreaseLightningArrowDurationByPercent,
    IncreaseHealthPointByPercent,
    ReduceSkillDamageByPercent,
    ReduceSkillDurationByPercent,
    ReduceFireArrowDamageByPercent,         //25
    ReduceFireArrowDurationByPercent,
    ReduceIceArrowDamageByPercent,
    ReduceIceArrowDurationByPercent,
    ReducePoisonArrowDamageByPercent,
    ReducePoisonArrowDurationByPercent,     //30
    ReduceLightningArrowDamageByPercent,
    ReduceLightningArrowDurationByPercent,
    ReduceKnockBackTimeByPercent,
    ReduceHorseKnockTimeByPercent,
    IncreaseBuffDamageByPercent,            //35
    IncreaseBuffDurationByPercent,
    IncreaseHeadShotDamageByPercent,
    ReduceHeadShotDamageByPercent,
    IncreaseNakedShotDamageByPercent,
    ReduceNakedShotDamageByPercent,         //40
    AddGoldPercent,
    PveResurrectionFree,

    // [2016-1019 OBT, 스펙추가]
    ReducePullingTimeByPercent,             //43
    ReduceReloadTimeByPercent,              //44
};

public enum StatIcon
{
    None = 0,
    Att,    //공격력
    Hp,     //체력
    Shield, //보호막 (방어력)
    Speed,  //이동속도
};

public enum StatOption
{
    /// <summary>
    /// Plain and Per members alternate in pairs from Health = 1 to ReloadTimePer = 24. Past that
    /// point the list no longer pairs, so do not infer the value of one member from its neighbour.
    /// </summary>
    None = 0,
    Health, // 기본 체력 수치만큼 증가
    HealthPer, // 기본 체력 %수치만큼 증가
    Shield, // 기본 보호막 수치만큼 증가
    ShieldPer, // 기본 보호막 %수치만큼 증가
    Attack, // 공격력 수치만큼 증가
    AttackPer, // 공격력 %수치만큼 증가
    HeadshotAttack, // 헤드샷 피격 시 피해 수치만큼 증가
    HeadshotAttackPer, // 헤드샷 피격 시 피해 %수치만큼 증가
    SkillAttack, // 스킬 공격력 수치만큼 증가
    SkillAttackPer, // 스킬 공격력 %수치만큼 증가
    BuffTime, // 스킬 버프 지속시간 수치만큼 증가
    BuffTimePer, // 스킬 버프 지속시간 %수치만큼 증가
    Defence, // 방어력 수치만큼 증가
    DefencePer, // 방어력 %수치만큼 증가
    MobAttack, // 스킬 몹 공격력 수치만큼 증가
    MobAttackPer, // 스킬 몹 공격력 %수치만큼 증가
    MobDefence, // 스킬 몹 방어력 수치만큼 증가
    MobDefencePer, // 스킬 몹 방어력 %수치만큼 증가
    StunTime, // 스턴시간 수치만큼 증가
    StunTimePer, // 스턴시간 %수치만큼 증가
    PullingTime, // 화살 장전 시간 수치만큼 증가
    PullingTimePer, // 화살 장전 시간 %수치만큼 증가
    ReloadTime, // 재장전 시간 수치만큼 증가
    ReloadTimePer, // 재장전 시간 %수치만큼 증가
    DecSkillCoolPerAll, // 모든 스킬 절대 쿨타임 감소 %수치만큼 증가
    SkillUseCountFire, // 화염화살 사용 회수 수치만큼 증가 (각 스킬별로 1개씩)
    SkillUseCountIce, // 얼음화살 사용 회수 (각 스킬별로 1개씩)
    SkillUseCountPoison, // 독화살 사용 회수(각 스킬별로 1개씩)
    SkillUseCountLightning, // 전기화살 사용 회수(각 스킬별로 1개씩)
    SkillUseCountDumpling, // 만두 사용 회수(각 스킬별로 1개씩)
    SkillUseCountRiceBall, // 주먹밥 사용 회수(각 스킬별로 1개씩)
    SkillUseCountSpur, // 박차스킬 사용 회수(각 스킬별로 1개씩)
    SkillUseCountDecoyDoll, // 허수아비스킬 사용 회수(각 스킬별로 1개씩)
    TakeDamageValAddedFire, // 화염 화살에 맞았을 경우 고정량 피해 증가.
    TakeWpnIncresedDamageFire, // 화염 속성으로 공격 시 고정량 피해 증가.
    TakeDamageValAddedIce, // (얼음화살) 스킬에 맞았을 때 고정량 피해 증가.

    /// <summary>
    /// The numbering keeps going across the blank line above, so DecMountSpeedPerIce follows
    /// directly after TakeDamageValAddedIce.
    /// </summary>
    DecMountSpeedPerIce, // 이동 속도 %수치만큼 감소 (얼음화살에서 사용)
    TakeDotValLightning, // 초마다 추가 피해 수치만큼 증가. (전기화살에서 사용)
    DecAimSpeedPerLightning, // 조준속도 %수치만큼 감소
    TakeDotValToHealthPoison, // 독 스킬로인해 초당 지속 체력 수치만큼 증가.
    RumbleMainCameraPulsePoison, // 시각장애 완전히 중첩에 따른 % 감소  (독화살에서 사용)
    HealPerDumpling, // 만두 사용 시 회복량 %수치만큼 증가.
    ShieldRecoveryPerRiceBall, // 주먹밥 에 의한 보호막 수치만큼 회복 증가.
    SkillUseCountArrowRain, // 화살비의 소환 횟수 수치만큼 증가
    TakeDotValArrowRain, // 화살비에 의한 대미지 증가
    NogroggyCount, // 형태 붕괴 임계점 수치만큼 감소
    WeakAttackPer, // 약점 공격 %수치만큼 증가
    ShortBowAttackPer, // %수치만큼 간편활에게만 공격력 증가
    CompositeBowAttackPer, // 복합궁 %수치만큼 증가
    LongBowAttackper, // 장궁 %수치만큼 증가
    CrossbowAttackPer, // 쇠뇌 %수치만큼 증가
    RepeatCrossbowAttackPer, // 연쇄쇠뇌 %수치만큼 증가
    HandCrossbowAttackPer, // 손쇠뇌 %수치만큼 증가
    HeadshotDefencePer, // 헤드샷 피격 시 방어력 %수치만큼 증가
    DecStunTimePer, // 자신이 스턴, 팅김에 걸렸을 경우 해당 시간 %수치만큼 감소
    DecBuffTimePer, // 자신이 감속, 실명에 걸렸을 경우에는 효과 시간 %수치만큼 감소
    /// <summary>
    /// HeadshotDefence sits apart from HeadshotDefencePer, so it has a different value. The pairing
    /// rule from the first block does not apply here.
    /// </summary>
    HeadshotDefence,
    DecFreezeDurationPer,
    SpeedPer,
    DirectionSwitchPer,
    TakeWpnDecresedDamage, // 일반 평타, 컨택트 등에 의한 데미지 수치만큼 감소.
    TakeReduceDamage, // 피격 당했을때 모든 대미지 고정 수치만큼 감소
    /// <summary>
    /// Several names here also appear in SkillFunction, but the values differ between the two
    /// enums. Map by name, not by number.
    /// </summary>
    HealPer, // HealManduBonus에 의한 치유 %수치만큼 증가
    ShieldRecoveryPer, // 상급 주먹밥에 의한 보호막 %수치만큼 회복량 증가.
    RumbleMainCameraPulse, // 수치만큼 피격시 카메라 흔들림
    IncAimSpeedPer,
    DecAimSpeedPer,
    TakeDotVal,
    FireArrow,
    TakeDamageIncWpnPer, // 다트에 의한 추가 피해 %수치만큼 증가
    TakeDamageVal,
    DebuffDamageVal, // 디버프에 의한 추가 피해 수치만큼 증가.
    SpurItemEffect,
    TakeWpnIncresedDamage, // 무기에 의한 데미지 수치만큼 증가.
    PenetratePer, // 무기 관통력 %수치만큼 증가
    HealthCriticalPer, // 임계체력일 때 평균 데미지보다 %수치만큼 큰 데미지
    SkillEnhenceRiceBall, // 주먹밥 스킬 재사용 대기시간 %수치만큼 감소
    SkillEnhenceDecoy, // 허수아비 스킬 재사용 대기시간 %수치만큼 증가
};

public enum StoreType
{
    /// <summary>
    /// Store codes are explicit and not consecutive. 13 and 14 are skipped, so casting any integer
    /// from 11 to 17 does not always give a named member.
    /// </summary>
    AppStore = 11,
    PlayStore = 12,
    PayWall = 15,
    Moyo = 16,
    ChinaIos = 17,
};

public enum SummonerGroup
{
    /// <summary>
    /// Single is 0, so default(SummonerGroup) is Single.
    /// </summary>
    Single,
    Guild,
    Friend,
    Random,
};

public enum SurviveRewardType
{
    /// <summary>
    /// Kinds start at 1, so 0 is not a named kind.
    /// </summary>
    Rank = 1,
    Kill = 2,
    Record = 3,
    Point = 4,
    /// <summary>
    /// End marks the end of a reward response, not a reward kind. Treat it as a terminator when
    /// reading a sequence of kinds.
    /// </summary>
    End = 5,    // 응답 종료
}
