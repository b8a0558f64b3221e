/*
 * Base class for every battle participant, human or monster. It holds the health and shield
 * numbers, the player id, the linked scene creature, and the ids of arrows stuck in it. Most
 * battle event hooks are empty virtual methods that subclasses override. Initialize must run after
 * Type is set, because it preloads a type-specific shield hit effect. InitHP and BreakShield keep
 * HP and the per-bar HP in step, and CheckStuckArrowToDelete with OnDestroyArrow keeps the stuck
 * arrow count bounded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public abstract class TheBasePlayer
{
    private c_BattlePlayer battlePlayer;
    /// <summary>
    /// Static, so one counter is shared by all players.
    /// </summary>
    public static int SummonUniqueEffectId = 0;

    public PlayerType Type;

    public int Shield;

    public int NowHP;

    public int MaxHP;

    /// <summary>
    /// HP shown per bar. While a shield is up it equals the shield value, and otherwise it is MaxHP
    /// divided by HPCount.
    /// </summary>
    public int MaxHPPerHPBar;

    public bool isdanger;

    protected TheBasePlayer()
    {
    }

    public virtual void UnLinkPlayerOnSaddle()
    {
    }

    public virtual void OnBattleEntry()
    {
    }

    public virtual void OnBattleStart()
    {
    }

    public virtual void OnBattleEnd()
    {
    }

    public virtual void OnReset()
    {
    }

    public abstract void Update();

    public virtual void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
    {
    }

    public virtual void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
    }

    public virtual void SpecialOptionEffect(string effectName, int specialOptionID, long playerID, long skillInstanceID)
    {
    }

    public virtual void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
    {
    }

    public virtual void OnFire(List<c_BattleFiredSkill> firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
    {
    }

    public virtual void OnArrowArrived(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir = default(Vector3))
    {
    }

    public virtual void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir = default(Vector3))
    {
    }

    public virtual void OnHitSyncMissed(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo)
    {
    }

    public virtual void OnHitNonSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir = default(Vector3))
    {
    }

    public virtual void OnUseItem(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerSkill)
    {
    }

    public virtual void OnHitItem(c_BattleFiredSkill firedSkill)
    {
    }

    public virtual void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
    {
    }

    public virtual void OnShowSkillCancelPoint(c_BattlePlayerParts parts)
    {
    }

    public virtual void OnHideSkillCancelPoint(c_BattlePlayerParts parts)
    {
    }

    public virtual void OnShowWeakPoint(int index)
    {
    }

    public virtual void OnHideWeakPoint(int index)
    {
    }

    public virtual void TrySkillCancel()
    {
    }

    public virtual void RevertState()
    {
    }

    public virtual void OnLoadSkill(int slotId, Action<bool> onComplete)
    {
    }

    public virtual void OnPlayerDead(long skillInstanceId)
    {
    }

    public virtual void OnBattleStartCutSceneEnd()
    {
    }

    public virtual void OnBattleStartCutSceneStart()
    {
    }

    public virtual void OnBattleEndCutSceneEnd()
    {
    }

    public virtual void OnBattleEndCutSceneStart()
    {
    }

    public virtual void DoSkillCancel(long skillInstanceId, ArrowTargetInfo targetInfo)
    {
    }

    public virtual void DoBreakParts(HitPoint hitpoint, BreakablePartsStatus breakablePartsStatus)
    {
    }

    public virtual void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
    {
    }

    public virtual void DoStun(int stunLoopTime)
    {
    }

    public virtual void DoAngry()
    {
    }

    public virtual void DoChangeMonsterSpeed(int percentRate)
    {
    }

    /// <summary>
    /// Requires Creature to be set; the request goes straight to the creature's animation trigger.
    /// </summary>
    public void RequestAnimationPlay(string animname, Action OnEndAnimation)
    {
        Creature.TriggerRequestAnimation(animname, OnEndAnimation);
    }

    public virtual void TriggerIdleRun()
    {
    }

    public virtual void TriggerIdleRunSlow()
    {
    }

    public virtual void TriggerIdleRunSprint()
    {
    }

    public virtual void OnSummonStart()
    {
    }

    public virtual void OnSummonEnd()
    {
    }

    public long PLAYERID
    {
        get;
        protected set;
    }

    /// <summary>
    /// Loaded lazily from the room cache by PLAYERID on first access, then kept. A null lookup is
    /// retried on the next access.
    /// </summary>
    public c_BattlePlayer BattlePlayer
    {
        get
        {
            if (battlePlayer == null)
            {
                battlePlayer = Cache.Room.GetPlayer(PLAYERID);
            }

            return battlePlayer;
        }
    }

    public Transform Transform
    {
        get;
        protected set;
    }

    public TheCreature Creature
    {
        get;
        protected set;
    }

    public void ClearHP()
    {
        NowHP = 0;
        Shield = 0;
    }

    /// <summary>
    /// Subclasses that override this must call the base method, or the shield hit effect is not
    /// preloaded.
    /// </summary>
    public virtual void Initialize()
    {
        PreloadAssets();
    }

    protected virtual void PreloadAssets()
    {
        // The effect name's suffix depends on Type, so Type must be set before Initialize.
        EffectUtil.PreloadEffect("FX_Hit_Shield" + WorkaroundUtil.GetEffectPostfix(Type));
    }

    /// <summary>
    /// While a shield exists, NowHP and the bar size track the shield and MaxHP waits for
    /// BreakShield. For example, hp 1000 with shield 200 gives NowHP 200, and hp 1000 with HPCount
    /// 3 and no shield gives a bar of 333 by integer division.
    /// </summary>
    protected void InitHP(int hp, int shield = 0)
    {
        MaxHP = hp;
        Shield = shield;
        if (Shield > 0)
        {
            MaxHPPerHPBar = Shield;
            NowHP = Shield;
        }
        else
        {
            MaxHPPerHPBar = MaxHP / HPCount;
            NowHP = MaxHP;
        }
    }

    /// <summary>
    /// Switches from the shield to the full HP pool. With MaxHP 1000 and HPCount 1, NowHP and the
    /// bar both become 1000, and the gauge break sound plays.
    /// </summary>
    protected void BreakShield()
    {
        Shield = 0;
        NowHP = MaxHP;
        MaxHPPerHPBar = MaxHP / HPCount;
        FmodAudioController.Instance.PlayBattleStateSound(FmodStateSoundPlayer.STATE.State_Break_Gauge, default(Vector3), 0f);
    }

    /// <summary>
    /// Also stores the result in isdanger. The danger test is shield down and below 20 percent: 150
    /// of 1000 is dangerous, and 200 of 1000 is not.
    /// </summary>
    protected bool IsDangerous
    {
        get
        {
            isdanger = (Shield == 0 && MaxHP > 0 && NowHP / (float)MaxHP < 0.2f);
            return isdanger;
        }
    }

    /// <summary>
    /// Divisor for the per-bar HP in InitHP and BreakShield, so a value of zero there throws
    /// DivideByZeroException.
    /// </summary>
    public int HPCount = 1;

    public int MAX_ALLOW_STUCK_ARROW = 20;

    protected List<int> listStuckArrow = new List<int>();

    /// <summary>
    /// Once more than MAX_ALLOW_STUCK_ARROW ids are held (21 with the default 20), the smallest id
    /// is sent to ArrowManager for destruction before the new id is recorded. The list only shrinks
    /// through OnDestroyArrow.
    /// </summary>
    protected void CheckStuckArrowToDelete(int arrowId)
    {
        if (listStuckArrow.Count > MAX_ALLOW_STUCK_ARROW)
        {
            int arrowId2 = listStuckArrow.Min();
            Singleton<ArrowManager>.Instance.DestroyArrow(arrowId2, new List<TheBasePlayer>
            {
                this
            });
        }

        listStuckArrow.Add(arrowId);
    }

    public void OnDestroyArrow(int arrowId)
    {
        // Removes one occurrence of the id, and nothing when it is absent.
        listStuckArrow.Remove(arrowId);
    }

    public virtual void SetActive(bool is_active)
    {
        Creature.gameObject.SetActive(is_active);
    }

    public enum PlayerType
    {
        PLAYER,
        MONSTER_A,
        MONSTER_B,
        MONSTER_C,
        MONSTER_D
    }

    public delegate void OnHitDelegate(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitDir);
}
