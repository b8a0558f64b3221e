using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test bot that fires a fixed cycle with no item or skill logic. Timer 0 is a skill-cancel shot, 1
/// a weak-point shot, and 2 a part shot, each 3000 ms apart, repeating.
/// </summary>
public class RaidBot00001_TEST : AIRaidBotBehaviour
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

    bool RevivalSwitch = false;      // 부활 스위치

    bool PartsSwitch1 = true; // 파츠 스위치 
    bool PartsSwitch2 = true; // 파츠 스위치 
    bool PartsSwitch3 = true; // 파츠 스위치 
    bool PartsSwitch4 = true; // 파츠 스위치 
    bool PartsSwitch5 = true; // 파츠 스위치 
    bool PartsAllSwitch = true; // 파츠 스위치 

    int Magazine = 1; //  탄창 (기본 값) -저격 및 산탄용 

    int ReviseTotalAcc = 0;     /// 보정 명중

    int PartsCount = 0; // 파츠 카운트

    int DieCount = 0;       // 다이 횟수

    int ind = 0; // 테스트

    #region Override
    public override void OnBattleStart()       // 배틀 시작시
    {
        base.OnBattleStart();

        // Start delay is 1000 to 3000 ms, in seconds. RunLoop is empty, so the shots come only
        // from the timer chain.
        int number = CRandom(1000, 3000);        /// 시작시 실행 래프2
        float time = number / 1000f;


        CSetRunLoopByTime(time);
        // Starts the shot cycle 3 s after battle start.
        CActionTimer(0, 3000);
    }

    public override void OnBattleEnd()      // 배틀 종료시
    {
    }

    protected override void RunLoop()       // 루프 - Loop로 잠시 (****** 사용시 트러블 발생함....)
    {
        
    }

    protected override void CallbackTimer(int idx)       // 타이머 모음
    {
        
        switch (idx)
        {
            case 0:     ////// 기본공격
                {
                    int skillId = SkillId_Normal;        /// 기본 일반 공격 스킬번호

                    // The ms values are converted to seconds for the shot call, with no random
                    // delay added.
                    float puulingTime = RGetPullingTimeMs() / 1000f;
                    float reloadTime = RGetReloadTimeMs() / 1000f;

                    RActionSkillCancelPointShot(skillId, puulingTime, reloadTime);

                    CActionTimer(1, 3000);
                }
                break;

            case 1:     ////// 기본공격
                {
                    int skillId = SkillId_Normal;        /// 기본 일반 공격 스킬번호

                    float puulingTime = RGetPullingTimeMs() / 1000f;
                    float reloadTime = RGetReloadTimeMs() / 1000f;
                    
                    RActionWeakPointShot(skillId, puulingTime, reloadTime);

                    CActionTimer(2, 3000);
                }
                break;

            case 2:     ////// 기본공격
                {
                    HitPoint HPT = HitPoint.None;

                    // ind steps through 0 to 4, which maps to parts 1 to 5, then wraps back to 0.
                    if(ind == 0)
                    {
                        HPT = HitPoint.DestroyParts1;
                    }
                    else if(ind == 1)
                    {
                        HPT = HitPoint.DestroyParts2;
                    }
                    else if (ind == 2)
                    {
                        HPT = HitPoint.DestroyParts3;
                    }
                    else if (ind == 3)
                    {
                        HPT = HitPoint.DestroyParts4;
                    }
                    else if (ind == 4)
                    {
                        HPT = HitPoint.DestroyParts5;
                    }
                    ind += 1;

                    if(ind > 4)
                    {
                        ind = 0;
                    }

                    int skillId = SkillId_Normal;        /// 기본 일반 공격 스킬번호

                    float puulingTime = RGetPullingTimeMs() / 1000f;
                    float reloadTime = RGetReloadTimeMs() / 1000f;

                    RActionPartsShot(skillId, HPT, puulingTime, reloadTime);

                    CActionTimer(0, 3000);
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
        // Deaths are counted up to four. The switch turns on at the death after that, and from
        // then on every death may schedule timer 1.
        if(DieCount >= 4 && RevivalSwitch == false)     // 2% 라이프로 홀드론 노가다 하기 싫어서...
        {
            RevivalSwitch = true;
        }
        else if(RevivalSwitch == false)
        {
            DieCount += 1;
        }

        if(RIsRevivalPossible() == true && RevivalSwitch == true)
        {
            // In this class, timer 1 is the weak-point shot step of the cycle, 2000 ms later.
            CActionTimer(1, 2000);
        }
    }   

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)       // 파츠별 파괴 - 파괴시 실행
    {
        if (parts == HitPoint.DestroyParts1)
        {
            PartsSwitch1 = false;
        }
        else if (parts == HitPoint.DestroyParts2)
        {
            PartsSwitch2 = false;
        }
        else if (parts == HitPoint.DestroyParts3)
        {
            PartsSwitch3 = false;
        }
        else if (parts == HitPoint.DestroyParts4)
        {
            PartsSwitch4 = false;
        }
        else if (parts == HitPoint.DestroyParts5)
        {
            PartsSwitch5 = false;
        }
        // Every destroy event increments the count, including repeated events for the same part.
        PartsCount += 1;
    }
    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)      // 파츠별 파괴 - 파괴전 실행
    {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex)     // 보정사격
    {
    }
    public override void CallbackSkillCancel(long sourceId, long skillIndex)        // 스킬 시전시 실행
    {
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
        SkillCancelSwitch = true;      // 특수 스킬 사격용

        /////  총기류 돌리기
        int WeaponIndex = RGetWeaponType();

        // Only gun types 21 to 23 force a shot. Timer 0 fires 100 ms before the forced shot. For
        // example, 1000 ms fires at 1.0 s with the timer at 900 ms.
        if (WeaponIndex == 21 || WeaponIndex == 22 || WeaponIndex == 23)       // 총기류
        {
            int Atime = CRandom(800, 1500);     // 지연시간 연출 >> 강제적으로 공격
            float AReactionTime = Atime / 1000f;    // 지연시간 나누기 1000

            RActionForceFire(AReactionTime, HitPoint.None); // 강제 사격

            int AACtime = Atime - 100;

            CActionTimer(0, AACtime);           // 야 일시정지
        }
        /////
    }
    public override void CallbackSkillCancelVanish()        // 스킬 종료시 실행
    {
        // Other weapon types only update the switch here.
        SkillCancelSwitch = false;      // 특수 스킬 사격용

        /////  총기류 돌리기
        int WeaponIndex = RGetWeaponType();

        if (WeaponIndex == 21 || WeaponIndex == 22 || WeaponIndex == 23)       // 총기류
        {
            int Atime = CRandom(800, 1500);     // 지연시간 연출 >> 강제적으로 공격
            float AReactionTime = Atime / 1000f;    // 지연시간 나누기 1000

            RActionForceFire(AReactionTime, HitPoint.None); // 강제 사격

            int AACtime = Atime - 100;

            CActionTimer(0, AACtime);           // 야 일시정지
        }
        /////
    }
    public override void CallbackWeakPointCreate()          // 명중 보정시 실행
    {
        WeakPointSwitch = true;
    }
    #endregion
}
