/*
 * Keeps a list of active buffs and special options for a unit's HP bar and mirrors it onto a fixed
 * row of icon slots. Every add or end path edits buffList and then calls BuffSort, which fills
 * slots in list order and hides the unused ones. UpdateBuff, when called, makes icons blink near
 * expiry and drops timed entries whose end time has passed. Special options share one entry per ID
 * that stays until every cycle type that started it has ended. The HP, shield, hit and disconnect
 * methods are empty hooks for subclasses.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

#pragma warning disable 1591

public class UIHPBar : MonoBehaviour {

	public Transform hpObject;
	/// <summary>
	/// Init hides exactly this many slots, so BuffViewList must hold at least ten viewers or Init
	/// throws an index error.
	/// </summary>
	public const int c_nBuffCount = 10;
	
	/// <summary>
	/// The order of this list is the on-screen order: BuffSort shows entry i in slot i.
	/// </summary>
	protected List<BuffData> buffList = new List<BuffData>();

	public List<BuffViewer> BuffViewList = new List<BuffViewer>();
    public EmoticonChat EmoChat = new EmoticonChat();

	protected int playerID = -1;
	protected Transform cacheTrans = null;

    public Animation HpDamagedAni = null;
    public Animation ShieldDamagedAni = null;

    public GameObject DamagedEffect = null;
    public GameObject DamagedShieldEffect = null;

	/// <summary>
	/// Auto-ending entries with less than this many seconds left get their alpha tween enabled in
	/// UpdateBuff.
	/// </summary>
	float   buffLimitTime = 3.0f;           // 3초 짜리 버프는 특별한 처리를 해준다.
	UIAtlas buffAtlas = null;

	public virtual void Init()
	{
		for (int i = 0; i < UIHPBar.c_nBuffCount; ++i)
		{
			BuffViewList[i].gameObject.SetActive(false);
		}
        if (this.EmoChat != null)
        {
            this.EmoChat.Init();
        }

        if (this.DamagedEffect != null)
        {
            this.DamagedEffect.SetActive(false);
        }
        if (this.DamagedShieldEffect != null)
        {
            this.DamagedShieldEffect.SetActive(false);
        }
	}

	public virtual void AddHP(int hp, int shield) { }
	public virtual void AsyncHP(int hp, int hpDamage, int shield, int shieldDamage) { }
	public virtual void BreakShield() { }

	public virtual void Disconnect() { }

	public virtual void UpdateBuffData(c_BattleFiredBuff firedBuff) { }

	/// <summary>
	/// Any state other than the three handled here is ignored.
	/// </summary>
	public virtual void UpdateSpecialOptionData(c_BattleFiredSpecialOption firedSpOpt, SpOptState state)
    {
        switch (state)
        {
            case SpOptState.Start:
                AddSpecialBuff(firedSpOpt);
                break;
            case SpOptState.InProgress:
                DoingSpecialBuff(firedSpOpt);
                break;
            case SpOptState.End:
                EndSpecialBuff(firedSpOpt);
                break;
        }
    }

    protected virtual void AddSpecialBuff(c_BattleFiredSpecialOption firedSpOpt)
    {
        // An ID missing from the special-option table is dropped without any entry or sort.
        l_SpecialOption special = l_SpecialOption.List.Find(x => x.Id == firedSpOpt.SpecialID);
        if (special == null)
        {
            return;
        }

        // TimeMS is in milliseconds; with TimeMS 5000 at Time.time 12, the end time is 17.
        float time = Time.time + firedSpOpt.Effect.TimeMS * 0.001f;

        BuffData groupBuff = buffList.Find(x => x.BuffGroup == firedSpOpt.SpecialID);
        if (groupBuff == null)
        {
            // BuffGroup and instanceID both take the special ID, so EndSpecialBuff's lookup by
            // instanceID finds this entry. A TimeMS of 0 leaves isAutoEnd false, so the entry
            // waits for an explicit end.
            buffList.Add(new BuffData() { Icon = special.AssetName, endTime = time, BuffGroup = firedSpOpt.SpecialID, instanceID = firedSpOpt.SpecialID, isAutoEnd = firedSpOpt.Effect.TimeMS == 0 ? false : true });
            buffList[buffList.Count-1].cycleList.Add(firedSpOpt.CycleType);

            //지속시간이 특정 카운트 일때는 자동으로 끝내지 않도록(스탯의 AtkProp가 지속적으로 버프 아이콘이 켜졌다 꺼졌다하는 현상)
            if (firedSpOpt.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
            {
                buffList[buffList.Count - 1].isAutoEnd = false;
            }

            // 패시브 일때 보이지 않도록 수정.
            if (firedSpOpt.IsPassive)
                buffList[buffList.Count - 1].isAutoEnd = false;
        }
        else
        {
            // A repeated start with a known cycle type adds nothing, but the end time below is
            // still refreshed.
            if(!groupBuff.cycleList.Contains(firedSpOpt.CycleType))
                groupBuff.cycleList.Add(firedSpOpt.CycleType);

            groupBuff.instanceID = firedSpOpt.SpecialID;
            groupBuff.endTime = time;
        }
        BuffSort();
    }

    protected virtual void DoingSpecialBuff(c_BattleFiredSpecialOption firedSpOpt)
    {

    }

    protected virtual void EndSpecialBuff(c_BattleFiredSpecialOption firedSpOpt)
    {
        // Only the ended cycle type is removed; the entry stays while other cycle types still hold
        // it.
        BuffData buffdata = buffList.Find(x => x.instanceID == firedSpOpt.SpecialID);

        if (buffdata != null && buffdata.cycleList.Count > 0)
        {
            buffdata.cycleList.Remove(firedSpOpt.CycleType);

            if (buffdata.cycleList.Count == 0)
            {
                buffList.Remove(buffdata);
            }
        }

        BuffSort();
    }

	// KeepPriority 는 버프그룹도 없고, 버프 그룹이 0 이고 오로지 KeepPriority 만 체크한다.
	protected virtual void AddBuff(c_BattleFiredBuff firedBuff)
    {
		// Group 0 always appends a new entry. For a nonzero group, a new buff replaces the group's
		// entry only if its KeepPriority is at least that of the first table row in that group;
		// otherwise it is dropped. isAutoEnd stays false, so these entries leave only through
		// EndBuff.
		l_Buff buffTable = l_Buff.List.Find(x => x.Id == firedBuff.buffId);
		if (buffTable == null) return;

		// ActionTime is in milliseconds and is turned into an absolute end time in seconds.
		float time = Time.time + buffTable.ActionTime * 0.001f;

		if (buffTable.BuffGroup == 0)
		{
			buffList.Add( new BuffData() { BuffGroup = buffTable.BuffGroup, Icon= buffTable.Icon, instanceID=firedBuff.skillInstanceId, endTime = time});
		}
		else
		{
			BuffData groupBuff = buffList.Find(x => x.BuffGroup == buffTable.BuffGroup);
			if (groupBuff != null)
			{
				l_Buff tableFromList = l_Buff.List.Find(x => x.BuffGroup == groupBuff.BuffGroup);
				// The comparison is <=, so an equal priority lets the newer buff take the slot.
				if (tableFromList.KeepPriority <= buffTable.KeepPriority)
				{
					buffList.Remove(groupBuff);
					buffList.Add( new BuffData() { BuffGroup = buffTable.BuffGroup, Icon= buffTable.Icon, instanceID=firedBuff.skillInstanceId, endTime = time});
				}
			}
			else
			{
				buffList.Add( new BuffData() { BuffGroup = buffTable.BuffGroup, Icon= buffTable.Icon, instanceID=firedBuff.skillInstanceId, endTime = time});
			}
		}
		BuffSort();
	}

    /// <summary>
    /// Unlike the protected overload, time is already in seconds and isAutoEnd is true, so
    /// UpdateBuff removes the entry once it expires.
    /// </summary>
    public virtual void AddBuff(c_BattleFiredBuff firedBuff, float time)
    {
        l_Buff buffTable = l_Buff.List.Find(x => x.Id == firedBuff.buffId);
        if (buffTable == null) return;

        float endtime = Time.time + time;

        if (buffTable.BuffGroup == 0)
        {
            buffList.Add(new BuffData() { BuffGroup = buffTable.BuffGroup, Icon = buffTable.Icon, instanceID = firedBuff.skillInstanceId, endTime = endtime, isAutoEnd = true});
        }
        else
        {
            BuffData groupBuff = buffList.Find(x => x.BuffGroup == buffTable.BuffGroup);
            if (groupBuff != null)
            {
                l_Buff tableFromList = l_Buff.List.Find(x => x.BuffGroup == groupBuff.BuffGroup);
                if (tableFromList.KeepPriority <= buffTable.KeepPriority)
                {
                    buffList.Remove(groupBuff);
                    buffList.Add(new BuffData() { BuffGroup = buffTable.BuffGroup, Icon = buffTable.Icon, instanceID = firedBuff.skillInstanceId, endTime = endtime, isAutoEnd = true});
                }
            }
            else
            {
                buffList.Add(new BuffData() { BuffGroup = buffTable.BuffGroup, Icon = buffTable.Icon, instanceID = firedBuff.skillInstanceId, endTime = endtime, isAutoEnd = true});
            }
        }
        BuffSort();
    }

    protected virtual void DoingBuff(c_BattleFiredBuff firedBuff)
	{
	}

	protected virtual void EndBuff(c_BattleFiredBuff firedBuff)
	{
		// The entry is matched by skill instance ID, and only the first match is removed.
		BuffData buffdata = buffList.Find(x => x.instanceID == firedBuff.skillInstanceId);
		if (buffdata != null)
			buffList.Remove(buffdata);
		BuffSort();
	}

	// 리스트의 데이터가 리스트에서 지워질 때마다 오른쪽에서 부터 하나씩 생기게 한다.
	protected virtual void BuffSort()
	{
		// The atlas is loaded on the first sort and reused afterwards.
		if (buffAtlas == null)
		{
			GameObject buffAtlasObject = ResourceLoader.Load("Icon02", "scenebattle.assetbundle");
			buffAtlas = buffAtlasObject.GetComponent<UIAtlas>();
		}

		// Extra entries get no slot: with 12 entries and 10 slots, entries 10 and 11 stay hidden
		// until earlier ones are removed.
		int c = Math.Min(buffList.Count, BuffViewList.Count);
		for (int i = 0; i < c; ++i)
		{
			BuffViewList[i].gameObject.SetActive(true);
			BuffViewList[i].sprite.atlas = buffAtlas;
			BuffViewList[i].sprite.spriteName = buffList[i].Icon;
            BuffViewList[i].instanceID = buffList[i].instanceID;
		}
		// Clearing instanceID to 0 keeps UpdateBuff from matching a hidden slot to an old entry.
		for (int i = c; i < BuffViewList.Count; ++i)
        {
            BuffViewList[i].gameObject.SetActive(false);
            BuffViewList[i].instanceID = 0;
        }
	}

	public virtual void UpdateBuff()
	{
		BuffViewer data = null;
		long id = 0;
		for (int i = 0; i < buffList.Count; ++i)
		{
			id = buffList[i].instanceID;
            // Entries without a visible slot are skipped, so their fade and expiry checks wait
            // until they get a slot.
            data = BuffViewList.Find(x => x.instanceID == id );
			if (data == null)
				continue;
			
			// Example: endTime 20 at Time.time 18 leaves 2 seconds, under the 3-second limit, so
			// the icon blinks.
			if (  (buffList[i].endTime - Time.time < this.buffLimitTime) && buffList[i].isAutoEnd)
			{
			    data.alphaTween.enabled = true;
			}
			else
			{
			    // The alpha is reset to the tween's start value so a stopped blink doesn't freeze
			    // at a faded value.
			    data.sprite.alpha = data.alphaTween.from;
			    data.alphaTween.enabled = false;
			}

			if (buffList[i].endTime <= Time.time && buffList[i].isAutoEnd)
			{
				// After RemoveAt, the next entry moves into index i and is not checked until the
				// next call.
				buffList.RemoveAt(i);
				BuffSort();
			}
		}
	}

	public virtual void OnHitPoint(HitPoint point, int damage) { }

	[SerializeField]
	public class BuffData
	{
		public long instanceID;
		public int BuffGroup;
		public string Icon;
		public float endTime;
		public bool isAutoEnd;
		public List<SpOptCycleType> cycleList = new List<SpOptCycleType>();
	}
}
