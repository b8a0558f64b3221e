using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raid bot with the same logic as RaidBot00001, except part shots continue until five parts are
/// counted as destroyed.
/// </summary>
public class RaidBot00002 : AIRaidBotBehaviour
{
    int UseItemVar;

    int UseItemId_Hpheal = 20007;      // 생명력 소모품
    int UseItemId_Vigorheal = 20008;      // 활력 소모품

    int SkillId_Normal = 20002;      // 스킬번호

    bool SkillSwitch1 = false;      // 특수 스킬1 스위치
    bool SkillSwitch2 = false;      // 특수 스킬2 스위치
    bool AttackSwitch = false;      // 공격 스위치

    bool SkillCancelSwitch = false;     // 특수 스킬1 스위치
    bool WeakPointSwitch = false;      // 특수 스킬2 스위치

    bool isAlive = false;   // 생사여부

    bool PartsSwitch1 = true; // 파츠 스위치 
    bool PartsSwitch2 = true; // 파츠 스위치 
    bool PartsSwitch3 = true; // 파츠 스위치 
    bool PartsSwitch4 = true; // 파츠 스위치 
    bool PartsSwitch5 = true; // 파츠 스위치 
    bool PartsAllSwitch = true; // 파츠 스위치 

    int Magazine = 1; //  탄창 (기본 값) -저격 및 산탄용 

    int PartsCount = 0; // 파츠 카운트


    #region Override
    public override void OnBattleStart()       // 배틀 시작시
    {
        base.OnBattleStart();

        // The first loop waits 200 to 1500 ms, converted to seconds. For example, 750 becomes
        // 0.75.
        int number = CRandom(200, 1500);        /// 시작시 실행 래프2
        float time = number / 1000f;
        CSetRunLoopByTime(time);

        // RunLoop does nothing until this is set, and CallbackRaidBotDie clears it again.
        isAlive = true;
    }

    public override void OnBattleEnd()      // 배틀 종료시
    {
    }

    protected override void RunLoop()       // 루프 - Loop로 잠시 (****** 사용시 트러블 발생함....)
    {
        // 부활시키는 방법으로 하였기에 AIRaidBotDead 상태일 경우 아예 리턴해 버립니다.
        // 하지만 혹시 다른 AI가 있다면 참고 하시기 바랍니다.
        if(isAlive == false)
        {
            return;
        }


        // An id of 0 means the slot is empty. With both slots empty, the item step is skipped.
        int itemId_1 = RGetItemIdBySlot(1);
        int itemId_2 = RGetItemIdBySlot(2);

        if(itemId_1 != 0 || itemId_2 !=0)       // 아이템 사용
        {
            // 1초마다 체크하며 겹치는 경우도 있어서 2개로 제한 두었습니다.
            // 물론 쿨타임은 알아서 계산 합니다.
            if(UseItemVar < 2)                  // 사용 횟수(2회) 제한 (횟수 = 아이템 슬롯 갯수)
            {
                if(itemId_1 == UseItemId_Hpheal || itemId_2 == UseItemId_Hpheal)            // 생명력
                {
                    int Rvalue = CRandom(1, 100);

                    // The first matching branch wins. At 50% HP or less, a roll of 1 to 50 heals.
                    // At 20% or less, the heal is used without a roll. An HP of 0 never heals.
                    if(RGetPerHP() != 0 && RGetPerHP() <= 50 && Rvalue <= 50)
                    {
                        RActionUseItem(UseItemId_Hpheal);
                        UseItemVar++;
                    }

                    else if (RGetPerHP() != 0 && RGetPerHP() <= 40 && Rvalue <= 50)
                    {
                        RActionUseItem(UseItemId_Hpheal);
                        UseItemVar++;
                    }

                    else if (RGetPerHP() != 0 && RGetPerHP() <= 30 && Rvalue <= 70)
                    {
                        RActionUseItem(UseItemId_Hpheal);
                        UseItemVar++;
                    }

                    else if (RGetPerHP() != 0 && RGetPerHP() <= 20)
                    {
                        RActionUseItem(UseItemId_Hpheal);
                        UseItemVar++;
                    }
                }

                if(itemId_1 == UseItemId_Vigorheal || itemId_2 == UseItemId_Vigorheal)   // 활력
                {
                    int Rvalue = CRandom(1, 100);

                    // Same pattern for vigor: the first matching branch wins, and a vigor of 0
                    // never triggers an item.
                    if (RGetPerVigor() != 0 && RGetPerVigor() <= 50 && Rvalue <= 50)
                    {
                        RActionUseItem(UseItemId_Vigorheal);
                        UseItemVar++;
                    }

                    else if (RGetPerVigor() != 0 && RGetPerVigor() <= 30 && Rvalue <= 50)
                    {
                        RActionUseItem(UseItemId_Vigorheal);
                        UseItemVar++;
                    }

                    else if (RGetPerVigor() != 0 && RGetPerVigor() <= 30 && Rvalue <= 70)
                    {
                        RActionUseItem(UseItemId_Vigorheal);
                        UseItemVar++;
                    }

                    else if (RGetPerVigor() != 0 && RGetPerVigor() <= 2)
                    {
                        RActionUseItem(UseItemId_Vigorheal);
                        UseItemVar++;
                    }
                }
            }
        }


        // AttackSwitch is set after each shot and cleared by timer 0, giving one shot per timer
        // period. Items are still checked on every loop.
        if (AttackSwitch == true)       /// 공격 스위치
        {
            return;
        }

        
        int skillId_1 = RGetSkillIdBySlotId(1);
        int skillId_2 = RGetSkillIdBySlotId(2);

        // The normal attack skill is used unless a slot skill wins the 30% roll below.
        int skillId = SkillId_Normal;        /// 기본 일반 공격 스킬번호

        if (skillId_1 != 0 || skillId_2 != 0)       // 스킬 사용
        {
            int Rvalue = CRandom(1, 100);

            // The slot switches are never cleared, so each slot skill is picked at most once. Slot
            // 2 is tried only when slot 1 is unavailable.
            if (RIsOnSlotSkillCoolTime(1) == false && SkillSwitch1 == false && skillId_1 != 0) // 스킬 타임1 스킬 쿨타임 체크
            {
                if (Rvalue <= 30)
                {
                    skillId = skillId_1;
                    SkillSwitch1 = true;
                }
            }
            else if (RIsOnSlotSkillCoolTime(2) == false && SkillSwitch2 == false && skillId_2 != 0 && Rvalue <= 30)       // 스킬 타임2 스킬 쿨타임 체크
            {
                skillId = skillId_2;
                SkillSwitch2 = true;
            }
        }

        // Part shots stop once all five parts have been counted as destroyed.
        if(PartsCount >= 5)
        {
            PartsAllSwitch = false;
        }
        

        // Types 21 to 23 and 24 to 26 take different branches. Other types fire nothing.
        int WeaponIndex = RGetWeaponType();

        if (WeaponIndex == 21 || WeaponIndex == 22 || WeaponIndex == 23)       // 총기류
        {
            float ReloadTime = RGetReloadTimeMs();          // 장전 시간
            float PullingTime = RGetPullingTimeMs();        // 조준 시간
            float RapidTime = RGetRapidTimeMs();            // 연사 시간

            int Percent = 80;                               // 스페셜 사격 비율
            int Rvalue = CRandom(1, 100);                   /// 스페셜 사격 비율 값

            int RandomTime = CRandom(700, 1500);            // 랜덤 시간 > 스페셜 사격용

            int RandomTime2 = CRandom(280, 780);            // 랜덤 시간2 > 조준용

            // The delay is in ms. For example, 500 + 300 + 1000 + 500 gives 2300 ms until timer 0.
            int CA_Time = (int)(ReloadTime + PullingTime + RandomTime + RandomTime2);           // CActionTimer 슬립 시간


            // The conversion to seconds must come after CA_Time is computed from the raw ms
            // values.
            PullingTime = (PullingTime + RandomTime) / 1000f;   /// 조준 시간
            ReloadTime = ReloadTime / 1000f;                  /// 발사 시간

            // A roll of 1 to 80 gives a special shot, with priority skill cancel, then weak point,
            // then parts, then normal.
            if (Percent >= Rvalue)        // 스페셜 사격 (80%)
            {
                if (SkillCancelSwitch == true)                          // 스킬 캔슬 사격
                {
                    RActionSkillCancelPointShot(skillId, PullingTime, ReloadTime);
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                }
                else if(WeakPointSwitch == true)            // 명중 보정 사격
                {
                    RActionWeakPointShot(skillId, PullingTime, ReloadTime);
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                }
                else if(PartsAllSwitch == true)             // 파츠 사격
                {
                    // The lowest-numbered part not yet destroyed is targeted.
                    if(PartsSwitch1 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts1, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch2 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts2, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch3 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts3, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch4 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts4, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch5 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts5, PullingTime, ReloadTime);
                    }
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                }
                else                                        // 일반 명중 사격
                {
                    RActionNormalShot(skillId, PullingTime, ReloadTime);           /// 격발 시간 지연
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                }
            }
            else                                        // 일반 사격
            {
                RActionNormalShot(skillId, PullingTime, ReloadTime);           /// 격발 시간 지연
                AttackSwitch = true;
                CActionTimer(0, CA_Time);
            }
        }


        else if (WeaponIndex == 24 || WeaponIndex == 25 || WeaponIndex == 26)  // 볼트액션
        {
            float ReloadTime = RGetReloadTimeMs();          // 장전 시간
            float PullingTime = RGetPullingTimeMs();        // 조준 시간
            float RapidTime = RGetRapidTimeMs();            // 연사 시간

            int Percent = 80;                               // 스페셜 사격 비율
            int Rvalue = CRandom(1, 100);                   /// 스페셜 사격 비율 값

            int RandomTime = CRandom(700, 1500);            // 랜덤 시간

            int RandomTime2 = CRandom(280, 780);            // 랜덤 시간2

            int CA_Time = (int)(ReloadTime + PullingTime + RandomTime + RandomTime2);           // CActionTimer 슬립 시간

            // While more than one round remains, the delay is rapid time plus 700 to 1400 ms.
            if (Magazine > 1)
            {
                int RandomTime3 = CRandom(700, 1400);

                CA_Time = (int)(RapidTime + RandomTime3);
            }

            ReloadTime = ReloadTime / 1000f;                  /// 발사 시간
            PullingTime = (PullingTime + RandomTime) / 1000f;   /// 조준 시간

            if (Percent >= Rvalue)        // 스페셜 사격 (80%)
            {
                if (SkillCancelSwitch == true)                          // 스킬 캔슬 사격
                {
                    RActionSkillCancelPointShot(skillId, PullingTime, ReloadTime);
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                    Magazine -= 1;
                }
                else if (WeakPointSwitch == true)            // 명중 보정 사격
                {
                    RActionWeakPointShot(skillId, PullingTime, ReloadTime);
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                    Magazine -= 1;
                }
                else if (PartsAllSwitch == true)             // 파츠 사격
                {
                    if (PartsSwitch1 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts1, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch2 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts2, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch3 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts3, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch4 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts4, PullingTime, ReloadTime);
                    }
                    else if (PartsSwitch5 == true)
                    {
                        RActionPartsShot(skillId, HitPoint.DestroyParts5, PullingTime, ReloadTime);
                    }
                    
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                    Magazine -= 1;
                }
                else                                        // 일반 명중 사격 - 저격
                {
                    RActionNormalShot(skillId, PullingTime, ReloadTime);           /// 격발 시간 지연
                    AttackSwitch = true;
                    CActionTimer(0, CA_Time);
                    Magazine -= 1;
                }
            }
            else                                        // 일반 사격  - 저격
            {
                RActionNormalShot(skillId, PullingTime, ReloadTime);           /// 격발 시간 지연
                AttackSwitch = true;
                CActionTimer(0, CA_Time);
                Magazine -= 1;
            }

            // After the last round, the count is refilled from the weapon maximum. Starting at 1,
            // the first shot always refills.
            if (Magazine <= 0)             // 탄창 관련... 탄창에 맞혀진 만큼 발사한 이후 다시 장전하는 명령.
            {
                Magazine = RGetMaxMagazine();
            }
        }

    }

    protected override void CallbackTimer(int idx)       // 타이머 모음
    {
        switch(idx)
        {
            case 0:     ////// 기본공격
                {
                    // Clearing the flag lets the next RunLoop fire again.
                    AttackSwitch = false;
                }
                break;

            case 1:     // 부활 > Loop 에서 사용하려 하였으나 트러블이 발생하였기에 얘로 돌림
                {
                    // The random value 0 or 1 is passed as the second argument of the revival
                    // call.
                    int RTime = CRandom(0, 1);

                    RActionRevival(0.1f, RTime);        // 부활 함수
                    isAlive = true;
                    AttackSwitch = false;
                }
                break;

            case 2:     // 부활 시간의 최대치.... 몇초가 지나도 부활 하지 못하는 경우를 대비.
                {
                    
                }
                break;

        }
    }

    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)        // 아이템 쿨타임류
    {
    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)        // 총알 발사 쿨타임
    {
    }
    public override void CallbackCharacterDie(long sourceId)        // 유저 사망
    {
    }
    public override void CallbackMonsterDie(long monsterIndex)      //AI사망
    {
    }

    public override void CallbackRaidBotDie(long botIndex)      // AI 자신의 사망
    {
        // Only this bot's own id marks it dead.
        if (AIPlayerId == botIndex)
        {
            isAlive = false;
        }
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)       // 파츠별 파괴 - 파괴시 실행
    {
        // The switch check counts each part once, even if its destroy event repeats.
        if (parts == HitPoint.DestroyParts1 && PartsSwitch1 == true)
        {
            PartsSwitch1 = false;
            PartsCount += 1;
        }
        else if(parts == HitPoint.DestroyParts2 && PartsSwitch2 == true)
        {
            PartsSwitch2 = false;
            PartsCount += 1;
        }
        else if (parts == HitPoint.DestroyParts3 && PartsSwitch3 == true)
        {
            PartsSwitch3 = false;
            PartsCount += 1;
        }
        else if (parts == HitPoint.DestroyParts4 && PartsSwitch4 == true)
        {
            PartsSwitch4 = false;
            PartsCount += 1;
        }
        else if (parts == HitPoint.DestroyParts5 && PartsSwitch5 == true)
        {
            PartsSwitch5 = false;
            PartsCount += 1;
        }
    }
    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)      // 파츠별 파괴 - 파괴전 실행
    {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex)     // 보정사격
    {
    }
    public override void CallbackSkillCancel(long sourceId, long skillIndex)        // 스킬 시전시 실행
    {
        // The bot fires after 100 to 300 ms, and timer 0 clears AttackSwitch 100 ms later. For
        // example, 200 ms fires at 0.2 s with the timer at 300 ms.
        SkillCancelSwitch = false;      // 특수 스킬 사격용

        int Atime = CRandom(100, 300);      // 지연시간 연출 >> 강제적으로 공격
        float AReactionTime = Atime / 1000f;    // 지연시간 나누기 1000

        RActionForceFire(AReactionTime, HitPoint.None); // 강제 사격

        int AACtime = Atime + 100;

        CActionTimer(0, AACtime);           // 야 일시정지
    }

    public override void CallbackSkillCancelHit(long sourceId, long skillIndex)
    {
    }
    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
    {
    }
    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
    {
    }
    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {
    }

    public override void CallbackSkillCancelCreate()        // 스킬 시전시 실행
    {
        // Turns on skill-cancel shots, then forces a shot with the same delay pattern as above.
        SkillCancelSwitch = true;      // 특수 스킬 사격용

        int Atime = CRandom(100, 300);      // 지연시간 연출 >> 강제적으로 공격
        float AReactionTime = Atime / 1000f;    // 지연시간 나누기 1000

        RActionForceFire(AReactionTime, HitPoint.None); // 강제 사격

        int AACtime = Atime + 100;

        CActionTimer(0, AACtime);           // 야 일시정지
    }
    public override void CallbackSkillCancelVanish()        // 스킬 종료시 실행
    {
        // Skill-cancel shots end here, and a shot is forced with the same delay pattern.
        SkillCancelSwitch = false;      // 특수 스킬 사격용

        int Atime = CRandom(100, 300);      // 지연시간 연출 >> 강제적으로 공격
        float AReactionTime = Atime / 1000f;    // 지연시간 나누기 1000

        RActionForceFire(AReactionTime, HitPoint.None); // 강제 사격

        int AACtime = Atime + 100;

        CActionTimer(0, AACtime);           // 야 일시정지
    }
    public override void CallbackWeakPointCreate()          // 명중 보정시 실행
    {
        // Never reset in this class, so weak-point shots keep priority after skill-cancel shots.
        WeakPointSwitch = true;
    }
    #endregion
}
