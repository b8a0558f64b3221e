/*
 * Holds the serializable state of one battle room: stage and map ids, per-player lists of
 * abilities, skills, buffs, weapons, vehicles and other battle records, and result objects for
 * several modes. Derived data comes from loaded lists: the stage and battlefield are looked up
 * from stageId, buffs are built from equipped skills, and UpdateContainer points players and
 * skills back at this cache. snapHashOnReady hashes the ability, weapon and vehicle lists, and
 * verifyHash checks that hash once and reports a mismatch to the secure memory monitor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class RoomCache
{
    /// <summary>
    /// Excluded from serialization, so it is neither written nor restored with the rest of the
    /// cache.
    /// </summary>
    [System.NonSerialized]
    public long roomNo;

    public int BattleStartPositionIndex = 0;
    public int mapId = 0;
    public int stageId = 0;
    public int raidId = 0;
    
    public List<c_InGameMission> InGameMissionList = new List<c_InGameMission>();


    /// <summary>
    /// Lists without an initializer stay null until assigned, and the methods below dereference
    /// them, so they throw if called before loading.
    /// </summary>
    public List<c_BattlePlayer> BattlePlayerList;

    public List<c_BattlePlayerAbility> BattlePlayerAbilityList;
    public List<c_BattlePlayerStatus> BattlePlayerStatusList;
    public List<c_BattlePlayerSkill> BattlePlayerSkillList;
    public List<c_BattlePlayerBuff> BattlePlayerBuffList;
    public List<c_BattlePlayerItem> BattlePlayerItemList;
    public List<c_BattlePlayerWeapon> BattlePlayerWeaponList;
    public List<c_BattlePlayerVehicle> BattlePlayerVehicleList;
    public List<c_BattlePlayerParts> BattleBreakablePartsList;
    public List<c_BattlePlayerSpecialOption> BattlePlayerSpecialOptionList;
    public List<SurvivalCostume> SurvivalCostumeList;
    public List<c_BattlePlayerPvpWeakPoint> BattlePvpWeakPointList;

    public List<c_BattleMultiSlot> BattleMultiSlot = new List<c_BattleMultiSlot>();
    public List<c_BattlePlayerParts> BattleSkillCancelPointList = new List<c_BattlePlayerParts>();
    public List<c_BattlePlayerParts> BattleWeakPointList = new List<c_BattlePlayerParts>();
    public List<c_BattlePlayerSpecialOption> BattleUsableSpecialOption = new List<c_BattlePlayerSpecialOption>();
    public List<c_BattleCastedSkill> BattleCastedSkillList = new List<c_BattleCastedSkill>();
    public List<c_BattleFiredSkill> BattleFiredSkillList = new List<c_BattleFiredSkill>();
    public List<c_BattleFiredBody> BattleFiredBodyList = new List<c_BattleFiredBody>();
    public List<c_BattleFiredParts> BattleFiredPartsList = new List<c_BattleFiredParts>();
    public List<c_BattleTriggeredBuff> BattleTriggeredBuffList = new List<c_BattleTriggeredBuff>();

    public List<c_BattleFiredSpecialOption> BattleFiredSpecialOption = new List<c_BattleFiredSpecialOption>();

    public c_BattleSystemVariable BattleSystemVariable;

    public List<c_BattleWeakCombo> BattleWeakCombo = new List<c_BattleWeakCombo>();

    public List<vv_Accuracy> BattlePlayerAccuracyList;

    public bool isEnd = false;

    public bool isWin = false;
    public bool isTimeOut = false;

    public BattleArenaResult BattleArenaResult;
    public BattleSurvivalResult BattleSurvivalResult;
    public PvEBattleResult PvEBattleResult;
    public BattlePVESingleResult PvESingleBattleResult;

    public HitPoint RandomPveWeakInpartsPoint;

    /// <summary>
    /// Set by snapHashOnReady and cleared by verifyHash; while false, verifyHash skips the
    /// comparison.
    /// </summary>
    private Zenrobex.FLSecureBool secureStarted = new Zenrobex.FLSecureBool(false, "secureStarted");
    private uint secureHashValue;

    public int RandomPveWeakPoint = -1;

    /// <summary>
    /// Returns the first player with a matching id, or null if none matches.
    /// </summary>
    public c_BattlePlayer GetPlayer(long playerId)
    {
        return this.BattlePlayerList.FirstOrDefault(x => x.playerId == playerId);
    }

    public virtual bool Validate()
    {
        return true;
    }

    public virtual void UpdateContainer()
    {
        // Only players and skills get the back-reference, so call this again whenever either list
        // is replaced.
        this.BattlePlayerList.ForEach(x => x.Container = this);
        this.BattlePlayerSkillList.ForEach(x => x.Container = this);
    }

    

    /// <summary>
    /// 플레이어의 장착한 스킬에 대한 버프를 목록을 만든다.
    /// </summary>
    public virtual void GeneratePlayerBuffList()
    {
        // Clearing first makes repeated calls rebuild rather than append; for example, skills with
        // buffIds 0, 5 and an unknown 9 yield one buff and one error log.
        BattlePlayerBuffList.Clear();
        foreach (var skill in BattlePlayerSkillList)
        {
            if (skill.buffId == 0)
                continue;

            l_Buff buff = l_Buff.List.FirstOrDefault(x => x.Id == skill.buffId);
            if(buff == null)
            {
                BattleLog.LogError("Buff Look Not Found. buffId:{0}, skillId:{1}", skill.buffId, skill.skillId);
                continue;
            }

            var battleBuff = new c_BattlePlayerBuff(skill.playerId, buff);
            BattlePlayerBuffList.Add(battleBuff);
        }
        
    }

    public l_BattleField BattleField
    {
        get
        {
            // Two lookups, stage by stageId and then battlefield by the stage's BattleFieldId;
            // either miss gives null.
            l_Stage stage = l_Stage.List.FirstOrDefault(x => x.Id == this.stageId);
            if (stage == null)
                return null;

            return l_BattleField.List.FirstOrDefault(x => x.Id == stage.BattleFieldId);
        }
    }

    public l_Stage Stage
    {
        get
        {
            return l_Stage.List.FirstOrDefault(x => x.Id == this.stageId);
        }
    }

    public virtual BattleMode BattleMode
    {
        get { return global::BattleMode.None; }
    }

    public List<c_BattlePlayer> HumanList
    {
        get
        {
            // Builds a new list on each access, so adding to or removing from it leaves
            // BattlePlayerList unchanged.
            return this.BattlePlayerList.Where(x => x.isMonster == false).ToList();
        }
    }

    /// <summary>
    /// The int player2Id widens to long; nothing checks existing entries, so calling twice adds
    /// duplicates.
    /// </summary>
    public void FillDefaultPvpPartsInfo(long player1Id, int player2Id)
    {
        FillDefaultPvpPartsInfoForPlayer(player1Id);
        FillDefaultPvpPartsInfoForPlayer(player2Id);
    }

    public void FillDefaultPvpPartsInfoForPlayer(long playerId)
    {
        // Each player gets one inactive PvpWeak entry with Index 1.
        this.BattlePvpWeakPointList.Add(new c_BattlePlayerPvpWeakPoint
        {
            PlayerId = playerId,
            Index = 1,
            HitPoint = HitPoint.PvpWeak,
            Status = PvpWeakPointStatus.Inactive
        });
    }

    public virtual void DecArrowCount()
    {
    }

    public virtual void SetArrowFull()
    {
    }

    public void snapHashOnReady()
    {
        secureStarted.Value = true;

        // verifyHash starts from the same seed, so the two hashes match only if the hashed lists
        // fold to the same value.
        uint h = 878082192u;
        doHashImpl(ref h);
        secureHashValue = h;
    }

    private void doHashImpl(ref uint refv)
    {
        uint hv = refv;
        // Snapshot and verification both go through this method, so abilities, weapons and
        // vehicles are always folded in the same sequence.
        BattlePlayerAbilityList.ForEach(x => x.snapHash(ref hv));
        BattlePlayerWeaponList.ForEach(x => x.snapHash(ref hv));
        BattlePlayerVehicleList.ForEach(x => x.snapHash(ref hv));

        refv = hv;
    }

    public bool verifyHash()
    {
        bool result = true;

        // The comparison runs only while a snapshot is armed and no hack has already been flagged.
        if (secureStarted == true && Zenrobex.cflSecureMem.Instance.HackDetected == false)
        {
            uint h = 878082192u;
            doHashImpl(ref h);

            if (this.secureHashValue != h)
            {
                result = false;
                Zenrobex.cflSecureMem.Instance.OnHacked(Zenrobex.EHackType.MEMORY_RW, "Abil", string.Empty, string.Empty);
            }
        }

        // Disarms regardless of outcome, so each snapshot is checked at most once and later calls
        // return true until snapHashOnReady runs again.
        secureStarted.Value = false;

        return result;
    }



}
