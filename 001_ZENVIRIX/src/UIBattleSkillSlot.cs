/*
 * Drives the battle HUD's row of skill and item slots. UpdateSkillList fills each slot from the
 * server skill list. After that, clicks (ClickEvent, ClickSlot), automatic use (AutoSkill) and
 * replay (InvokeByReplay) either toggle the selected arrow skill through ActiveSkill or fire an
 * item through BattleUIManager.OnTouchItemSlot. Whether a slot can be used is held as two paired
 * states, its BoxCollider's enabled flag and its icon tint. SetSkillInf, SetItemSlotOn, SetRevival
 * and CoolTimeEndCallback recompute them from health and shield. StartCoolTime and UpdateSkillData
 * copy counts from the cached room data and start cooldowns; when a cooldown ends, the slot is
 * re-enabled and an effect plays on it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Hwal2.Replay;

public class UIBattleSkillSlot : MonoBehaviour
{
    /// <summary>
    /// Receives the selected slot's SkillIndex, or 0 when nothing is selected.
    /// </summary>
    public delegate void SkillActiveDelegate(int slotIndex);

    [System.Serializable]
    public class SkillSlot
    {
        public GameObject SlotObject;
        public UITexture Icon;
        public GameObject SelectFx;
        public GameObject LimitCountObject;
        public GameObject ExistSkillObject;
        public GameObject DidntExistSkillObject;
        public UICoolTime CoolTime;
        public UILabel CountLabel;
        public UILabel CoolTimeLabel;
        public SkillSlotType Type;
        /// <summary>
        /// Set when a cooldown ends or an arrow skill is loaded, and cleared when the skill is
        /// selected or its cooldown starts; AutoSkill toggles an arrow skill only while it is true.
        /// </summary>
        public bool ReadyForFire = false;

        public int SkillIndex { get; set; }
        /// <summary>
        /// Skill table id; 0 marks an empty slot, and the per-slot loops skip or reset slots
        /// holding 0.
        /// </summary>
        public int SkillId { get; set; }
        /// <summary>
        /// ClickEvent refuses use below 1; the survival count is copied alongside it from the same
        /// server records but is not read here.
        /// </summary>
        public int SkillCount { get; set; }
        public int SkillCountForSurvival { get; set; }
    }

    public enum EffectType
    {
        Fire = 0,		// 화살
        Ice = 1,		// 얼음화살
        Light = 2,		// 번개화살
        Posion = 3,		// 독화살
        Mandoo = 4,		// 만두
        Bab = 5,		// 밥
        Spur = 6,		// 짝다리
        Mirror = 7,		// 거울
        Shield = 8,		// 쉴드
        ArrowRain = 9,		// 화살비
    }

    public enum SkillSlotType
    {
        /// <summary>
        /// Skill is chosen for table entries with IsArrow == 1 and toggles the selected arrow; Item
        /// covers the rest and is used on a click, gated by the slot's collider.
        /// </summary>
        Skill,
        Item,
    }

    /// <summary>
    /// 현재 활성화된 SlotIndex. (1 ~ 10 / 0: Nothing)
    /// </summary>
    protected int activeSkillIndex = 0;
    public int ActiveSkillIndex { get { return activeSkillIndex; } }

    /// <summary>
    /// Effect transforms indexed by the Type number that CoolTimeEndCallback derives from the skill
    /// id; each one is reparented onto whichever slot finished its cooldown.
    /// </summary>
    public Transform[] Effects;
    
    /// <summary>
    /// Dimming tint of 50/255 (about 0.196) per channel, applied together with disabling the slot's
    /// collider to show that the slot cannot be used.
    /// </summary>
    protected static Color s_darkness = new Color(50/255f, 50/255f, 50/255f);
    
    public SkillSlot[] skillSlot;
    /// <summary>
    /// Parallel to skillSlot and rebuilt in Start from each SlotObject; for item slots its enabled
    /// flag is the gate that ClickEvent and AutoSkill check before use.
    /// </summary>
    [SerializeField] protected BoxCollider[] skillSlotBoxColliders;

    /// <summary>
    /// Raised by ActiveSkill after each change of selection.
    /// </summary>
    public SkillActiveDelegate OnSkillActive;

    protected virtual void Start()
    {
        // The array is replaced here, so anything serialized into it is discarded; every slot's
        // SlotObject needs a BoxCollider, or later accesses hit null.
        skillSlotBoxColliders = new BoxCollider[skillSlot.Length];
        // Holds true outside replay mode, so touch handlers are hooked only during live play;
        // during replay, slots are driven through InvokeByReplay instead.
        bool replayMode = Singleton<ReplayManager>.Instance.IsReplayMode == false;
        for (int i = 0; i < skillSlot.Length; i++)
        {
            skillSlotBoxColliders[i] = skillSlot[i].SlotObject.GetComponent<BoxCollider>();
            // The index handed to the cooldown through StartCoolTime and SetCoolTime is the slot's
            // array position, which the callback uses to index skillSlot.
            skillSlot[i].CoolTime.OnCoolTimeEnd += CoolTimeEndCallback;
            skillSlot[i].CoolTime.SetCoolTimeLabel(ref skillSlot[i].CoolTimeLabel);
            skillSlot[i].SelectFx.SetActive(false);
            if (replayMode)
            {
                UIEventListener.Get(skillSlot[i].SlotObject).onClick += ClickEvent;
            }
        }
    }

    /// <summary> 현재 보유중인 모든 스킬의 쿨타임을 줄인다. </summary>
    public void ReduceCoolTime(float time)
    {
        // Empty slots (SkillId 0) are skipped.
        for (int i = 0; i < skillSlot.Length; i++)
        {
            if (skillSlot[i].SkillId != 0)
                skillSlot[i].CoolTime.ReduceCollTime(time);
        }
    }

    /// <summary>
    /// Runs when a slot's cooldown ends. It decides again whether the slot is usable from the
    /// current health and shield, marks the slot ready, and replays one of the Effects on it.
    /// </summary>
    public void CoolTimeEndCallback(int slotindex)
    {
        c_BattlePlayerAbility myAbility = Cache.Room.Me.Ability;
        c_BattlePlayerStatus myStatus = Cache.Room.Me.Status;
        int maxHealth = myAbility.CalcHealth;
        int maxShield = myAbility.CalcShield;
        // Index into Effects; skill ids outside 20003–20012 keep 0, the same index as 20003.
        int Type = 0;

        // Fixed id-to-index table: for example, 20004 maps to 2 and 20005 to 1, so Effects needs
        // at least ten entries (indices 0–9) for these ids.
        switch (skillSlot[slotindex].SkillId)
        {
            case 20003:
                Type = 0;
                break;
            case 20004:
                Type = 2;
                break;
            case 20005:
                Type = 1;
                break;
            case 20006:
                Type = 3;
                break;
            case 20007:
                Type = 4;
                break;
            case 20008:
                Type = 5;
                break;
            case 20009:
                Type = 6;
                break;
            case 20010:
                Type = 7;
                break;
            case 20011:
                Type = 8;
                break;
            case 20012:
                Type = 9;
                break;
        }

        // 20007 is re-enabled only while health differs from the maximum; at full health its
        // collider and tint are left as they were.
        if (skillSlot[slotindex].SkillId == 20007)
        {
            if (maxHealth != myStatus.health)
            {
                skillSlotBoxColliders[slotindex].enabled = true;
                skillSlot[slotindex].Icon.color = Color.white;
            }
        }
        else if (skillSlot[slotindex].SkillId == 20008)
        {
            // 20008 needs a shield above 0 that differs from the maximum; otherwise it is dimmed
            // and disabled.
            if (maxShield != myStatus.shield && myStatus.shield > 0)
            {
                skillSlotBoxColliders[slotindex].enabled = true;
                skillSlot[slotindex].Icon.color = Color.white;
            }
            else
            {
                skillSlot[slotindex].Icon.color = s_darkness;
                skillSlotBoxColliders[slotindex].enabled = false;
            }
        }
        else if (skillSlot[slotindex].SkillId != 20007 && skillSlot[slotindex].SkillId != 20008)
        {
            // Every other skill or item becomes usable as soon as its cooldown ends.
            skillSlotBoxColliders[slotindex].enabled = true;
            skillSlot[slotindex].Icon.color = Color.white;
        }

        // Set for every slot type, including items and the dimmed cases above.
        skillSlot[slotindex].ReadyForFire = true;

        // Moving the shared effect onto this slot takes it off whichever slot it sat on before;
        // switching it off and then on restarts it even if it was already active.
        Effects[Type].SetParent(skillSlot[slotindex].SlotObject.transform);
        Effects[Type].localPosition = Vector3.zero;
        Effects[Type].gameObject.SetActive(false);
        Effects[Type].gameObject.SetActive(true);
    }

    /// <summary>
    /// Touch handler hooked in Start. It does nothing during the tutorial. Otherwise it finds the
    /// slot whose SlotObject was touched and, if its count is at least 1, toggles an arrow skill's
    /// selection or uses an item.
    /// </summary>
    protected virtual void ClickEvent(GameObject go, object param)
    {
        if (Singleton<BattleTutorial>.Instance.TutorialStart == true) { return; }

        for (int i = 0; i < skillSlot.Length; i++)
        {
            if (skillSlot[i].SlotObject == go)
            {
                if (skillSlot[i].SkillCount < 1)
                    return;

                // Arrow skills are not gated by the collider or ReadyForFire here, only by the UI
                // manager's slot lock or pulling state.
                if (skillSlot[i].Type == SkillSlotType.Skill)
                {
                    if (Singleton<BattleUIManager>.Instance.IsSkillSlotLocked || Singleton<BattleUIManager>.Instance.IsPulling)
                        return;
                    
                    // 클릭한 스킬이 이미 활성화된 스킬이라면 비활성화시킨다.
                    if (skillSlot[i].SelectFx.activeSelf == true)
                    {
                        ActiveSkill(0);
                    }
                    else
                    {
                        ActiveSkill(skillSlot[i].SkillIndex);
                    }
                }
                else if (skillSlotBoxColliders[i].enabled == true)
                {
                    // Item path: reached only while the collider is enabled, and the slot lock
                    // still blocks use.
                    if (Singleton<BattleUIManager>.Instance.IsSkillSlotLocked)
                        return;

                    // Disabling the collider first keeps further touches from firing the item
                    // again until SetItemSlotOn, SetSkillInf, SetRevival or CoolTimeEndCallback
                    // re-enables it.
                    skillSlotBoxColliders[i].enabled = false;

                    if (Singleton<BattleUIManager>.I.OnTouchItemSlot != null)
                        Singleton<BattleUIManager>.I.OnTouchItemSlot(skillSlot[i].SkillIndex);

                    // The count itself is not changed here; UpdateSkillData and StartCoolTime
                    // overwrite it from the server records.
                    skillSlot[i].CountLabel.text = skillSlot[i].SkillCount.ToString();   
                }
            }
        }
    }

    //그냥 SkillSlot 버튼 누르는 것과 같은 기능
    public void ClickSlot(int slot)
    {
        // slot is the array position, not SkillIndex; a value outside the array throws.
        ClickEvent(skillSlot[slot].SlotObject, null);
    }

    //다른 스킬이나 알약 사용 할때 , 화살 비 활성화 처리 해줌
    public void ResetSkillClick()
    {
        // Once the first selected arrow is cleared, activeSkillIndex is 0, so any further
        // ActiveSkill(0) calls return at once.
        for (int idx = 0; idx < skillSlot.Length; ++idx)
        {
            if (skillSlot[idx].Type != SkillSlotType.Skill)
                continue;

            if (skillSlot[idx].SelectFx.activeSelf)
            {
                ActiveSkill(0);
            }
        }
    }

    //타겟 스킬 자동으로 휘어지는 것
    public void AutoSkill(int slot, bool skillinf)
    {
        // skillinf lets a slot with no remaining count through; a running cooldown always blocks
        // it.
        if (skillSlot[slot].SkillCount < 1 && skillinf == false)
            return;

        if (skillSlot[slot].CoolTime.IsPlayCoolTime)
            return;

        if (skillSlot[slot].ReadyForFire && skillSlot[slot].Type == SkillSlotType.Skill)
        {
            // Checks GameManager's pulling flag, whereas ClickEvent checks BattleUIManager's, and
            // applies no slot lock.
            if (UnitySingletonPersistent<GameManager>.Instance.IsPulling)
                return;
            if (skillSlot[slot].SelectFx.activeSelf == true)
            {
                ActiveSkill(0);
            }
            else
            {
                ActiveSkill(skillSlot[slot].SkillIndex);
            }
        }

        // For an item slot this uses the item the same way a click does; arrow slots only toggle
        // their selection above.
        if (skillSlot[slot].Type == SkillSlotType.Item && skillSlotBoxColliders[slot].enabled == true)
        {
            skillSlotBoxColliders[slot].enabled = false;

            if (Singleton<BattleUIManager>.I.OnTouchItemSlot != null)
                Singleton<BattleUIManager>.I.OnTouchItemSlot(skillSlot[slot].SkillIndex);

            skillSlot[slot].CountLabel.text = skillSlot[slot].SkillCount.ToString();
        }
    }

    /// <summary> 스킬 정보를 다시 적용합니다. (체력, 방어력을 체크합니다.) </summary>
    public void SetSkillInf()
    {
        // Occupied slots get a count of 3 both in the slot and in the cached room record, so later
        // reads of BattlePlayerSkillList see the same value. Usability is then recomputed with the
        // same rules as CoolTimeEndCallback.
        c_BattlePlayerAbility myAbility = Cache.Room.Me.Ability;
        c_BattlePlayerStatus myStatus = Cache.Room.Me.Status;
        int maxHealth = myAbility.CalcHealth;
        int maxShield = myAbility.CalcShield;
        for (int i = 0; i < skillSlot.Length; ++i)
        {
            // 스킬정보가 없는 슬롯은 넘어감.
            if (skillSlot[i].SkillId == 0)
                continue;

            //스킬횟수는 클라에서 3 으로 처리 하도록 함
            {
                skillSlot[i].SkillCount = 3;
                skillSlot[i].SkillCountForSurvival = 3;

                // Matches by slotId and the local player's id; when no such record exists, only
                // the slot is updated.
                c_BattlePlayerSkill battleSkill = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.slotId == skillSlot[i].SkillIndex && x.playerId == Cache.Room.MyPlayerId);
                if (battleSkill != null)
                    battleSkill.skillCount = 3;
            }

            // Unlike SetItemSlotOn, a running cooldown does not stop these slots from being
            // re-enabled.
            if (skillSlot[i].SkillId == 20007)
            {
                if (maxHealth != myStatus.health)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
            }
            else if (skillSlot[i].SkillId == 20008)
            {
                if (maxShield != myStatus.shield && myStatus.shield > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
                else
                {
                    skillSlot[i].Icon.color = s_darkness;
                    skillSlotBoxColliders[i].enabled = false;
                }
            }
            else if (skillSlot[i].SkillId != 20007 && skillSlot[i].SkillId != 20008)
            {
                skillSlotBoxColliders[i].enabled = true;
                skillSlot[i].Icon.color = Color.white;
            }
        }
    }

    public int GetActiveSkillIndex()
    {
        return activeSkillIndex;
    }

    /// <summary>
    /// Selects the slot whose SkillIndex equals skillIdx (0 clears the selection), loads that
    /// skill's arrow resource into the arrow loader and notifies OnSkillActive.
    /// </summary>
    public void ActiveSkill(int skillIdx)
    {
        // 선택한 스킬이 이미 활성화된 스킬과 일치하면 넘어가도록 한다.
        if (activeSkillIndex == skillIdx)
            return;

        activeSkillIndex = skillIdx;

        // Every selection effect is cleared before at most one is lit again.
        for (int i = 0; i < skillSlot.Length; i++)
            skillSlot[i].SelectFx.SetActive(false);

        //여기서 화살에 대한 처리를 해 줍니다.
        l_ArrowResource arrowInfo = null;
        // The first slot with a matching SkillIndex wins. For example, ActiveSkill(3) lights the
        // slot filled from slotId 3, marks it not ready, and passes its arrow resource, or null if
        // l_ArrowResource has no entry for its id.
        if (activeSkillIndex != 0)
        {
            int skillID = 0;
            for (int i = 0; i < skillSlot.Length; i++)
            {
                if (skillSlot[i].SkillIndex == activeSkillIndex)
                {
                    skillSlot[i].SelectFx.SetActive(true);
                    skillSlot[i].ReadyForFire = false;
                    skillID = skillSlot[i].SkillId;
                    arrowInfo = l_ArrowResource.List.Find(x => x.SkillId == skillID);
                    Singleton<BattleUIManager>.Instance.ArrowLoader.ChangeArrowLoader(arrowInfo);
                    if (OnSkillActive != null)
                        OnSkillActive(activeSkillIndex);
                    return;
                }
            }
        }

        // Reached for 0 or for an index no slot holds; in the latter case activeSkillIndex keeps
        // the requested value while the loader gets null and listeners are told 0.
        Singleton<BattleUIManager>.Instance.ArrowLoader.ChangeArrowLoader(null);
        if (OnSkillActive != null)
            OnSkillActive(0);
    }

    /// <summary>
    /// Decides again which slots are usable from the given health and shield values. Empty slots,
    /// slots on cooldown and slots with no count left keep their current state.
    /// </summary>
    public void SetItemSlotOn(int targetHealth, int targetShield)
    {
        c_BattlePlayerAbility myAbility = Cache.Room.Me.Ability;
        int myMaxHealth = myAbility.CalcHealth;
        int myMaxShield = myAbility.CalcShield;
        for (int i = 0; i < skillSlot.Length; ++i)
        {
            // 스킬정보가 없는 슬롯은 넘어감.
            if (skillSlot[i].SkillId == 0)
                continue;

            // 쿨타임 상태라면 넘어감.
            if (skillSlot[i].CoolTime.IsPlayCoolTime == true)
                continue;

            if (skillSlot[i].SkillId == 20007 && skillSlot[i].SkillCount > 0)
            {
                // Unlike CoolTimeEndCallback, 20007 here also needs health above 0 and is dimmed
                // otherwise; with a maximum of 100, health of 100 or 0 dims it, and 60 enables it.
                if (myMaxHealth != targetHealth && targetHealth > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
                else
                {
                    skillSlot[i].Icon.color = s_darkness;
                    skillSlotBoxColliders[i].enabled = false;
                }
            }
            else if (skillSlot[i].SkillId == 20008 && skillSlot[i].SkillCount > 0)
            {
                if (myMaxShield != targetShield && targetShield > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
                else
                {
                    skillSlot[i].Icon.color = s_darkness;
                    skillSlotBoxColliders[i].enabled = false;
                }
            }
            else if (skillSlot[i].SkillId != 20007 && skillSlot[i].SkillId != 20008 && skillSlot[i].SkillCount > 0)
            {
                skillSlotBoxColliders[i].enabled = true;
                skillSlot[i].Icon.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Same rules as the overload above, reading the health and shield carried by the fired-skill
    /// record.
    /// </summary>
    public void SetItemSlotOn(c_BattleFiredSkill firedSkill)
    {
        c_BattlePlayerAbility myAbility = Cache.Room.Me.Ability;
        int myMaxHealth = myAbility.CalcHealth;
        int myMaxShield = myAbility.CalcShield;
        for (int i = 0; i < skillSlot.Length; ++i)
        {
            // 스킬정보가 없는 슬롯은 넘어감.
            if (skillSlot[i].SkillId == 0)
                continue;

            // 쿨타임 상태라면 넘어감.
            if (skillSlot[i].CoolTime.IsPlayCoolTime == true)
                continue;

            if (skillSlot[i].SkillId == 20007 && skillSlot[i].SkillCount > 0)
            {
                if (myMaxHealth != firedSkill.targetHealth && firedSkill.targetHealth > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
                else
                {
                    skillSlot[i].Icon.color = s_darkness;
                    skillSlotBoxColliders[i].enabled = false;
                }
            }
            else if (skillSlot[i].SkillId == 20008 && skillSlot[i].SkillCount > 0)
            {
                if (myMaxShield != firedSkill.targetShield && firedSkill.targetShield > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
                else
                {
                    skillSlot[i].Icon.color = s_darkness;
                    skillSlotBoxColliders[i].enabled = false;
                }
            }
            else if (skillSlot[i].SkillId != 20007 && skillSlot[i].SkillId != 20008 && skillSlot[i].SkillCount > 0)
            {
                skillSlotBoxColliders[i].enabled = true;
                skillSlot[i].Icon.color = Color.white;
            }
        }
    }


    /// <summary>
    /// Restores counts from the revival result, matched by skill id; each occupied slot's id is
    /// expected to be in result.Skills. Maximums come from the cached ability, while current values
    /// come from result.Status.
    /// </summary>
    public void SetRevival(BattleRevivalResult result)
    {
        c_BattlePlayerAbility myAbility = Cache.Room.Me.Ability;
        int maxHealth = myAbility.CalcHealth;
        int maxShield = myAbility.CalcShield;

        for (int i = 0; i < skillSlot.Length; ++i)
        {
            // 스킬정보가 없는 슬롯은 넘어감.
            if (skillSlot[i].SkillId == 0)
                continue;

            c_BattlePlayerSkill skill = result.Skills.Find(x => x.skillId == skillSlot[i].SkillId);
            skillSlot[i].SkillCount = skill.skillCount;
            skillSlot[i].SkillCountForSurvival = skill.skillCountForSurvival;
            skillSlot[i].CountLabel.text = skillSlot[i].SkillCount.ToString();
            
            // 체력이 모두 회복 되었다면 쿨타임을 초기화 해줍니다.
            if (maxHealth == result.Status.health)
            {
                skillSlot[i].CoolTime.StopCoolTime();
                skillSlot[i].LimitCountObject.SetActive(false);
            }

            // 쿨타임 상태라면 넘어감.
            if (skillSlot[i].CoolTime.IsPlayCoolTime == true)
                continue;
      
            // Slots whose count is 0 are left in whatever state they already had.
            if (skillSlot[i].SkillId == 20007)
            {
                if (skillSlot[i].SkillCount > 0)
                {
                    // 최대 체력이 아닌경우에 회복스킬 사용 가능
                    if (maxHealth != result.Status.health && result.Status.health > 0)
                    {
                        skillSlotBoxColliders[i].enabled = true;
                        skillSlot[i].Icon.color = Color.white;
                    }
                    else
                    {
                        skillSlot[i].Icon.color = s_darkness;
                        skillSlotBoxColliders[i].enabled = false;
                    }
                }
            }
            else if (skillSlot[i].SkillId == 20008)
            {
                if (skillSlot[i].SkillCount > 0)
                {
                    // 최대 방어력이 아닌경우에 회복스킬 사용 가능
                    if (maxShield != result.Status.shield && result.Status.shield > 0)
                    {
                        skillSlotBoxColliders[i].enabled = true;
                        skillSlot[i].Icon.color = Color.white;
                    }
                    else
                    {
                        skillSlot[i].Icon.color = s_darkness;
                        skillSlotBoxColliders[i].enabled = false;
                    }
                }
            }
            else if (skillSlot[i].SkillId != 20007 && skillSlot[i].SkillId != 20008)
            {
                if (skillSlot[i].SkillCount > 0)
                {
                    skillSlotBoxColliders[i].enabled = true;
                    skillSlot[i].Icon.color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Takes the updated counts from this player's cached record for the used skill id, so that
    /// record must exist, and restarts the cooldown of every slot holding the id.
    /// </summary>
    public virtual void StartCoolTime(long _skillid)
    {
        c_BattlePlayerSkill playerSkill = Cache.Room.BattlePlayerSkillList.Find(x => x.skillId == _skillid && x.playerId == Cache.Room.MyPlayerId);

        for (int i = 0; i < skillSlot.Length; i++)
        {
            if (skillSlot[i].SkillId == _skillid)
            {
                skillSlot[i].ReadyForFire = false;
                // Passes the slot's array position, the index CoolTimeEndCallback later uses for
                // skillSlot.
                skillSlot[i].CoolTime.StartCoolTime(i);
                skillSlot[i].SkillCount = playerSkill.skillCount;
                skillSlot[i].SkillCountForSurvival = playerSkill.skillCountForSurvival;
                skillSlot[i].CountLabel.text = playerSkill.skillCount.ToString();
            }
        }
    }

    /// <summary>
    /// Applies one server skill record to the slot whose SkillIndex equals its slotId; item slots
    /// also start their cooldown, which reads the counts again from the cached list by skill id.
    /// </summary>
    public virtual void UpdateSkillData(c_BattlePlayerSkill skill)
    {
        for (int i = 0; i < skillSlot.Length; i++)
        {
            if(skillSlot[i].SkillId != 0)
            {
                if (skillSlot[i].SkillIndex == skill.slotId)
                {
                    skillSlot[i].SkillCount = skill.skillCount;
                    skillSlot[i].SkillCountForSurvival = skill.skillCountForSurvival;
                    skillSlot[i].CountLabel.text = skill.skillCount.ToString();
                    if(skillSlot[i].Type == SkillSlotType.Item)
                        StartCoolTime(skill.skillId);
                    // A count of 0 or less shows the limit marker; SetRevival at full health or
                    // UpdateSkillList hides it again.
                    if (skillSlot[i].SkillCount <= 0)
                    {
                        skillSlot[i].LimitCountObject.SetActive(true);
                    }
                }
            }
            else
            {
                // Empty slots always have their limit marker hidden.
                if (skillSlot[i].LimitCountObject.activeSelf)
                    skillSlot[i].LimitCountObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets every slot, empty ones included, to a 0.1 second cooldown; the index passed is the
    /// array position.
    /// </summary>
    public void SetSkillCoolTimeZero()
    {
        for(int i =0; i < skillSlot.Length; ++i)
        {
            skillSlot[i].CoolTime.SetCoolTime(0.1f, i);
        }
    }

    /// <summary> 전체 스킬 슬롯을 업데이트 합니다. </summary>
    public virtual void UpdateSkillList(List<c_BattlePlayerSkill> skills)
    {
        // A null list empties every slot and clears the arrow loader's default data.
        if (skills == null)
        {
            for (int i = 0; i < skillSlot.Length; ++i)
            {
                skillSlot[i].SkillIndex = 0;
                skillSlot[i].SkillId = 0;
                skillSlot[i].ReadyForFire = false;
                skillSlot[i].SelectFx.SetActive(false);
                skillSlot[i].Icon.gameObject.SetActive(false);
                skillSlot[i].ExistSkillObject.SetActive(false);
                skillSlot[i].DidntExistSkillObject.SetActive(true);
                skillSlot[i].LimitCountObject.SetActive(false);
                skillSlot[i].CountLabel.gameObject.SetActive(false);
            }

            Singleton<BattleUIManager>.Instance.ArrowLoader.UpdateDefaultResourceData(null);
            return;
        }


        c_BattlePlayerSkill skillData = null;
        l_Skill skillInfo = null;
        l_Effect effectInfo = null;
        int i2 = 0;
        // Slot positions start at 0 while server slotIds start at 1: position 0 takes the record
        // with slotId 1, and position 2 the one with slotId 3.
        for (i2 = 0; i2 < skillSlot.Length; ++i2)
        {
            skillData = skills.Find(x => x.slotId == (i2 + 1));
			// skillInfo is reassigned only when a record exists; a missing record already sends
			// the slot to the empty branch, so a value left from the previous slot is never used.
			if (skillData != null)
            	skillInfo = l_Skill.List.Find(x => x.Id == skillData.skillId);
            
            // A record whose skill id is not in l_Skill is also shown as empty.
            if (skillData == null || skillInfo == null)
            {
                skillSlot[i2].SkillIndex = 0;
                skillSlot[i2].SkillId = 0;
                skillSlot[i2].SelectFx.SetActive(false);
                skillSlot[i2].Icon.gameObject.SetActive(false);
                skillSlot[i2].ExistSkillObject.SetActive(false);
                skillSlot[i2].DidntExistSkillObject.SetActive(true);
                skillSlot[i2].LimitCountObject.SetActive(false);
                skillSlot[i2].CountLabel.gameObject.SetActive(false);
            }
            else
            {
                skillSlot[i2].SlotObject.SetActive(true);
                skillSlot[i2].SkillIndex = skillData.slotId;
                skillSlot[i2].SkillId = skillData.skillId;
                skillSlot[i2].SelectFx.SetActive(false);
                skillSlot[i2].ExistSkillObject.SetActive(true);
                skillSlot[i2].DidntExistSkillObject.SetActive(false);
                skillSlot[i2].LimitCountObject.SetActive(false);
                skillSlot[i2].CountLabel.gameObject.SetActive(true);
                // coolTime is in milliseconds, so 5000 gives 5 seconds; 0 falls back to 10
                // seconds.
                if (skillData.coolTime != 0)
                {
                    skillSlot[i2].CoolTime.SetCoolTime(skillData.coolTime / 1000.0f, i2);
                }
                else
                {
                    skillSlot[i2].CoolTime.SetCoolTime(10, i2);
                }
                skillSlot[i2].SkillCount = skillData.skillCount;
                skillSlot[i2].SkillCountForSurvival = skillData.skillCountForSurvival;
                skillSlot[i2].CountLabel.text = skillSlot[i2].SkillCount.ToString();

                string icon = skillInfo.Icon;
                if (!string.IsNullOrEmpty(icon))
                {
                    skillSlot[i2].Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(icon, "image.assetbundle");
                    skillSlot[i2].Icon.gameObject.SetActive(true);
                }
                else
                {
                    skillSlot[i2].Icon.gameObject.SetActive(false);
                }

                // Arrow skills start ready. Items 20007 and 20008 start dimmed and disabled until
                // SetSkillInf, SetItemSlotOn or SetRevival checks health and shield. Other items
                // keep their current collider and tint.
                if (skillInfo.IsArrow == 1)
                {
                    skillSlot[i2].Type = SkillSlotType.Skill;
                    skillSlot[i2].ReadyForFire = true;
                }
                else
                {
                    skillSlot[i2].Type = SkillSlotType.Item;
                    if (skillSlot[i2].SkillId == 20007 || skillSlot[i2].SkillId == 20008)
                    {
                        skillSlot[i2].Icon.color = s_darkness;
                        skillSlotBoxColliders[i2].enabled = false;
                    }
                }

                // Loads the skill's hit effect ahead of use when l_Effect has an entry for it.
                effectInfo = l_Effect.List.FirstOrDefault(x => x.SkillId == skillSlot[i2].SkillId);
                if (effectInfo != null)
                    EffectUtil.PreloadEffect(effectInfo.Hudhit);
            }
        }

        // The record with slotId 0 is never placed in a slot; it becomes the arrow loader's
        // default, or null when the list is empty or holds no such record.
        Singleton<BattleUIManager>.Instance.ArrowLoader.UpdateDefaultResourceData(skills.Count > 0 ? skills.Find(x => x.slotId == 0) : null);
    }

    /// <summary> 화면에 보일지 여부 </summary>
    public void Show(bool show)
    {
        // Hiding also switches off every effect, wherever it was reparented.
        gameObject.SetActive(show);

        if (show == false)
        {
            for (int i = 0; i < Effects.Length; i++)
            {
                Effects[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replays an item use for the slot whose SkillIndex equals a_arg; a_kind is not read. Unlike
    /// ClickEvent, it applies no tutorial, count, type, lock or collider check.
    /// </summary>
    public void InvokeByReplay(ReplayManager.EUiKind a_kind, int a_arg)
    {
        for (int i = 0; i < skillSlot.Length; i++)
        {
            if (skillSlot[i].SkillIndex == a_arg)
            {
                skillSlotBoxColliders[i].enabled = false;

                if (Singleton<BattleUIManager>.I.OnTouchItemSlot != null)
                    Singleton<BattleUIManager>.I.OnTouchItemSlot(skillSlot[i].SkillIndex);

                skillSlot[i].CountLabel.text = skillSlot[i].SkillCount.ToString();
            }
        }
    }
}
