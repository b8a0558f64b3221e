/*
 * Serializable battle-state records for one room: combatants, cast and fired skills, body and part
 * hits, buffs, timed special option effects, loaded skills and slots. Most records keep a
 * RoomCache reference that is assigned through a write-only Container property. Their lookup
 * properties scan that cache's lists by playerId or skillInstanceId, so each record joins to its
 * related rows without holding them directly. Static skill, monster and effect data are found by
 * id in l_Skill.List, l_Monster.List and l_SpecialOptionEffect.List. The container must be set
 * before any cache-backed property is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ZENVIRIX;

[Serializable]
public class c_BattlePlayer
{
    /// <summary>
    /// Both generators get seed argument 1 here, while the monster constructor passes 1 and 2.
    /// </summary>
    public c_BattlePlayer()
    {
        castRand_   = new WRandom(1);
        damageRand_ = new WRandom(1);
    }


    /// <summary>
    /// Builds a monster combatant with playerId -1 and isMonster true, so IsPvpBot, IsRaidBot and
    /// IsRealPlayer all return false for it. Any cache lookup for it matches rows whose playerId is
    /// -1.
    /// </summary>
    public c_BattlePlayer( l_Monster monster )
    {
        isMonster       = true;
        playerName      = monster.Name;
        monsterId       = monster.Id;
        playerId        = -1;
        teamId          = -1;
        playerLevel     = monster.Level;
        bodyType        = BodyType.None;
        totalDamage     = 0;
        profile         = new vt_Profile();
        castRand_       = new WRandom( 1 );
        damageRand_     = new WRandom( 2 );
    }


    /// <summary>
    /// playerId ranges classify non-monster combatants: -1 to -100 is a PvP bot, below -100 is a
    /// raid bot, above 0 is a real player. For example, -100 is a PvP bot and -101 is a raid bot. A
    /// playerId of 0 fits none of the three.
    /// </summary>
    [NotMapped]
    public bool IsPvpBot
    {
        get { return ( playerId < 0 && playerId >= -100 ) && isMonster == false; }
    }


    [NotMapped]
    public bool IsRaidBot
    {
        get { return playerId < -100 && ( isMonster == false ); }
    }


    [NotMapped]
    public bool IsRealPlayer
    {
        get { return ( playerId > 0 && isMonster == false ); }
    }


    /// <summary>
    /// The container field is marked NonSerialized, so it is not carried through serialization and
    /// must be assigned again before the cache-backed properties return anything but null.
    /// </summary>
    public RoomCache Container { set { container = value; } }

    [NonSerialized]
    private RoomCache container;

    public bool isReady;
    public long accountId;
    public long playerId;
    public int teamId;
    public int areanRank;
    public int areanPoint;
    public string playerName;
    public int playerLevel;
    public BodyType bodyType;


    /// <summary>
    /// Returns the first ability row whose playerId matches, found by a linear scan on every read.
    /// It returns null when there is no container or no matching row.
    /// </summary>
    public c_BattlePlayerAbility Ability
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerAbilityList.FirstOrDefault( x => x.playerId == playerId );
        }
    }


    public c_BattlePlayerStatus Status
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerStatusList.FirstOrDefault( x => x.playerId == playerId );
        }
    }


    public c_BattlePlayerWeapon Weapon
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerWeaponList.FirstOrDefault( x => x.playerId == playerId );
        }
    }


    public c_BattlePlayerVehicle Vehicle
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerVehicleList.FirstOrDefault( x => x.playerId == playerId );
        }
    }


    /// <summary>
    /// Each read builds a new List from the matching cache rows, so changing the returned list
    /// leaves the cache as it was. The result is empty when no rows match and null when no
    /// container is set.
    /// </summary>
    public List<c_BattlePlayerSkill> SkillList
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerSkillList.Where( x => x.playerId == playerId ).ToList();
        }
    }

    public List<c_BattlePlayerItem> ItemList
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerItemList.Where( x => x.playerId == playerId ).ToList();
        }
    }

    public List<c_BattlePlayerBuff> BuffList
    {
        get
        {
            if( container == null )
                return null;

            return container.BattlePlayerBuffList.Where( x => x.playerId == playerId ).ToList();
        }
    }


    /// <summary>
    /// Searches the static monster table by monsterId on every read. For a non-monster, monsterId
    /// stays at its default of 0.
    /// </summary>
    public l_Monster Monster
    {
        get { return l_Monster.List.FirstOrDefault( x => x.Id == monsterId ); }
    }


    public int totalDamage;
    public vt_Profile profile;


    /// <summary>
    /// Exposes the generators held in NonSerialized fields, which are filled only by the
    /// constructors.
    /// </summary>
    public ZENVIRIX.WRandom castRand { get { return castRand_; } }
    public ZENVIRIX.WRandom damageRand { get { return damageRand_; } }

    [NonSerialized]
    private ZENVIRIX.WRandom castRand_;
    [NonSerialized]
    private ZENVIRIX.WRandom damageRand_;

    public bool isMonster;
    public int monsterId;
    public int castCount;
}


[Serializable]
public class c_BattlePlayerData
{
    public string NickName;
    public int Level;
    public int Seed;
}


/// <summary>
/// Records one skill cast. Its skillInstanceId is the key that c_BattleFiredSkill and
/// c_BattleFiredBuff use to find related rows in the room cache.
/// </summary>
[Serializable]
public class c_BattleCastedSkill
{
    public RoomCache Container { set { container = value; } }

    public long skillInstanceId;

    public long playerId;
    public DateTime CastTime;

    public int skillId;

    public SkillFunction function;
    public int value;

    public int addedRawValue;
    public int addedRawType;
    public int addedBuffValue;
    public int addedBuffType;

    public long sourceId;
    public long targetId;
    public int MonToChaHeadDmgIncPercent;


    /// <summary>
    /// Resolved from the static skill table on every read; it is null when skillId has no entry.
    /// </summary>
    public l_Skill Skill { get { return l_Skill.List.FirstOrDefault( x => x.Id == skillId ); } }


    [NonSerialized]
    private RoomCache container;
}


[Serializable]
public class c_BattleFiredSkill
{
    public RoomCache Container { set { container = value; } }

    public long skillInstanceId;

    public int skillId;

    public long sourceId;
    public long targetId;

    public int OP;

    public int shieldDamage;
    public int healthDamage;

    public int realShieldDamage;
    public int realhealthDamage;

    public int targetShield;
    public int targetHealth;
    public bool isShieldBreak;

    public HitType hitType;
    public HitPoint hitPoint;


    /// <summary>
    /// Sums the health and shield parts, for example healthDamage 30 plus shieldDamage 20 gives 50.
    /// realdamage sums the real* fields in the same way.
    /// </summary>
    public int damage { get { return healthDamage + shieldDamage; } }
    public int realdamage { get { return realhealthDamage + realShieldDamage; } }
    /// <summary>
    /// This property and FiredBody, FiredParts and TriggeredBuff each return the first cache row
    /// with the same skillInstanceId, or null without a container.
    /// </summary>
    public c_BattleCastedSkill CastedSkill
    {
        get
        {
            if( container == null )
                return null;
            
            return container.BattleCastedSkillList.FirstOrDefault( x => x.skillInstanceId == skillInstanceId );
        }
    }


    public l_Skill Skill { get { return l_Skill.List.FirstOrDefault( x => x.Id == skillId ); } }

    public c_BattleFiredBody FiredBody
    {
        get
        {
            if( container == null )
                return null;

            return container.BattleFiredBodyList.FirstOrDefault( x => x.skillInstanceId == skillInstanceId );
        }
    }


    public c_BattleFiredParts FiredParts
    {
        get
        {
            if( container == null )
                return null;
            
            return container.BattleFiredPartsList.FirstOrDefault( x => x.skillInstanceId == skillInstanceId );
        }
    }


    public c_BattleTriggeredBuff TriggeredBuff
    {
        get
        {
            if( container == null )
                return null;

            return container.BattleTriggeredBuffList.FirstOrDefault( x => x.skillInstanceId == skillInstanceId );
        }
    }

    public c_BattleWeakCombo WeakCombo;

    public int colliderId;
    public bool isFullShot;
    public bool isPvpSkillCancel;
    public bool needReload;
    public bool isDead;

    public int castingRate;


    [NonSerialized]
    private RoomCache container;
    public bool isSpecialOptionControll = false;
}


[Serializable]
public class c_BattleFiredBody
{
    public long skillInstanceId;

    public int OP;

    public int damage;

    public bool isFullShot;
}


[Serializable]
public class c_BattleFiredParts
{
    public long skillInstanceId;

    public HitType hitType;
    public HitPoint hitPoint;

    public int partsIndex;

    public int addDamagePercent;

    public int takenDamage;

    public int curPartsHP;
    public int curCancelCount;
    public BreakablePartsStatus curPartsStatus;

    public bool isSkillCancel;
    public bool isPartsBroken;
    public bool isPartsDamaged;

    public long skillCancelPartsSkillInstanceId;
}


[Serializable]
public class c_BattleFiredBuff
{
    /// <summary>
    /// Unlike the other records, this one exposes the cache as a readable auto-property.
    /// </summary>
    public RoomCache Container { get; set; }

    public long skillInstanceId;

    public SkillStatus status;

    public int buffId;

    public bool isDead;

    public bool isShieldBreak;

    public int healthDamage;
    public int shieldDamage;

    public int damage { get { return healthDamage + shieldDamage; } }

    public int targetHealth;
    public int targetShield;
    
    /// <summary>
    /// Reads Container without a null check, so Container must be assigned before this property is
    /// used.
    /// </summary>
    public c_BattleTriggeredBuff TriggeredBuff
    {
        get
        {
            return Container.BattleTriggeredBuffList.FirstOrDefault( x => x.skillInstanceId == skillInstanceId );
        }
    }
}


[Serializable]
public class c_BattleFiredSpecialOption
{
    public c_BattleFiredSpecialOption() {}


    /// <summary>
    /// Creates an effect stack of one. EndTime is now plus effect.TimeMS in ticks, so TimeMS 5000
    /// puts it 50,000,000 ticks after StartTime. RemainCount starts at InvokeCount, and an
    /// InvokeCount of 0 marks the effect passive. IsPassive is otherwise left at its default of
    /// false.
    /// </summary>
    public c_BattleFiredSpecialOption( long playerID, c_BattleSpecialOptionEffect effect, int specialID, long skillInstanceID)
    {
        SpecialID   = specialID;
        PlayerID    = playerID;

        Effect      = effect;

        StartTime   = DateTime.Now.Ticks;
        EndTime     = DateTime.Now.AddMilliseconds( effect.TimeMS ).Ticks;

        EffectCycleMS = effect.CycleMS;
        OverlapCount  = 1;
        RemainCount   = effect.InvokeCount;

        if( effect.InvokeCount == 0 )
            IsPassive = true;

        CycleCount  = 0;
        TickValue = 0;
        CycleType   = SpOptCycleType.None;
        IsActive = true;
        IsNeedToShowEffect      = true;
        IsNeedToSecondEffect    = true;
        RecentSkillInstanceId = skillInstanceID;
    }


    /// <summary>
    /// Matches the other constructor except that the initial stack count comes from overlapCount.
    /// </summary>
    public c_BattleFiredSpecialOption( long playerID, c_BattleSpecialOptionEffect effect, int overlapCount, int specialID, long skillInstanceID )
    {
        SpecialID   = specialID;
        PlayerID    = playerID;

        Effect      = effect;

        StartTime   = DateTime.Now.Ticks;
        EndTime     = DateTime.Now.AddMilliseconds( effect.TimeMS ).Ticks;

        EffectCycleMS = effect.CycleMS;
        OverlapCount = overlapCount;
        RemainCount  = effect.InvokeCount;

        if( effect.InvokeCount == 0 )
            IsPassive = true;

        CycleCount  = 0;
        TickValue = 0;
        CycleType   = SpOptCycleType.None;
        IsActive = true;
        IsNeedToShowEffect  = true;
        IsNeedToSecondEffect    = true;
        RecentSkillInstanceId = skillInstanceID;
    }


    /// <summary>
    /// Adds one stack and refills RemainCount from the static effect entry's Count, not from
    /// Effect.InvokeCount. StartTime and EndTime are left unchanged. A matching entry must exist,
    /// because Find yields null otherwise and reading Count would then throw.
    /// </summary>
    public void DoOverlap( long skillInstanceID )
    {
        OverlapCount++;
        RemainCount = l_SpecialOptionEffect.List.Find( x => x.Id == Effect.EffectID ).Count;
    }


    /// <summary>
    /// Drops the stack back to one and refills RemainCount from the same static entry as DoOverlap,
    /// with the same requirement that the entry exists.
    /// </summary>
    public void ResetOverlap( long skillInstanceID )
    {
        OverlapCount    = 1;
        RemainCount     = l_SpecialOptionEffect.List.Find( x => x.Id == Effect.EffectID ).Count;
    }


    public int SpecialID;
    public long PlayerID;
    public c_BattleSpecialOptionEffect Effect;

    /// <summary>
    /// Both values are DateTime ticks of 100 ns taken from local time, so they compare directly
    /// with DateTime.Now.Ticks.
    /// </summary>
    public long StartTime;
    public long EndTime;
    public int OverlapCount;
    public int RemainCount;

    public bool IsPassive;
    public int EffectCycleMS;
    public int CycleCount;
    public int TickValue;
    public SpOptCycleType CycleType;

    public long RecentSkillInstanceId;

    public bool IsActive;


    public bool IsNeedToShowEffect;
    public bool IsNeedToSecondEffect;
}


/// <summary>
/// Holds a source, a target and a skill id with no container link.
/// </summary>
[Serializable]
public class c_BattleLoadedSkill
{
    public long sourceId;
    public long targetId;
    public int skillId;
}


/// <summary>
/// Pairs a slot id with a player id.
/// </summary>
[Serializable]
public class c_BattleMultiSlot
{
    public int slotId;
    public long playerId;
}
