/*
 * Holds the signed-in user's account, characters, items, buffs, time boxes, guild data,
 * achievements and UI flags in one serializable object; fields marked NonSerialized are skipped
 * when it is serialized. Many members read through Cache.Me rather than through this instance,
 * while SelectedPlayer, the guild lookups and GetRaidBuff_ReduceRevivalCost use this object's own
 * fields. SelectedPlayer is found from Account.LastPlayerId, and the costume, equipment and weapon
 * accessors build on it and on SelectPresetPage. Guild data sits in two private dictionaries: a
 * player id leads to a member entry, whose Profile.GuildId leads to a guild entry. Item "new"
 * marks are set, queried and cleared by a group of methods that filter ListPlayerItem by category.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class UserCache
{

	/// <summary>
	/// A RemainCount equal to this value is nonzero, so GetRaidBuff_ReduceRevivalCost still treats
	/// such a buff as active.
	/// </summary>
	public const int cnst_iUnlimitedRemainCount = -1;

	/// <summary>
	/// Attack, HP and Shield return the precomputed values of Cache.Me.PlayerStatus and do not
	/// recompute them.
	/// </summary>
	public c_PlayerStatus PlayerStatus = new c_PlayerStatus();
	public vt_Account Account = new vt_Account();
	/// <summary>
	/// SelectedPlayer chooses from this list the entry whose PlayerId equals Account.LastPlayerId.
	/// </summary>
	public System.Collections.Generic.List<vt_Player> ListPlayer = new System.Collections.Generic.List<vt_Player>();

	/// <summary>
	/// Box State values tested in this class: IsAnyOpeningTimeBox counts State 0, GetStarChestBox
	/// looks for -2, and IsBlankTimeBox looks for -3.
	/// </summary>
	public System.Collections.Generic.List<TimeBox> ListTimeBox = new System.Collections.Generic.List<TimeBox>();
	public int ArenaBoxRewardBattleCount;
	public int StarBoxRewardStarCount;
	public int StarBoxGotRewardCount;
	public DateTime StarBoxRewardCoolTimeStamp;

	[NonSerialized]
	public TimeBox newTimeBox;

	public System.Collections.Generic.List<Extra> ExtraList = new System.Collections.Generic.List<Extra>();//부스터
	/// <summary>
	/// GetTimeBoxOpenMax, GetTiredBuff and GetRaidBuff_ReduceRevivalCost all search this list by
	/// BuffId.
	/// </summary>
	public System.Collections.Generic.List<Buff> Buffers = new System.Collections.Generic.List<Buff>();//버프
	public System.Collections.Generic.List<vv_EventElement> HotBuffers = new System.Collections.Generic.List<vv_EventElement>();//버프
	/// <summary>
	/// Subtracted from DateTime.Now in GetRaidBuff_ReduceRevivalCost before comparing against each
	/// BuffUntil, so expiry is judged on the local clock shifted by this offset.
	/// </summary>
	public TimeSpan ServerTimeInterval = new TimeSpan();//버프

	/// <summary>
	/// Latch for GetTiredBuff: it is set on the first report of an active fatigue period and
	/// cleared once the period ends.
	/// </summary>
	public bool debuffOnce = false;

	public System.Collections.Generic.List<vt_PlayerItem> ListPlayerItem = new System.Collections.Generic.List<vt_PlayerItem>();
	public System.Collections.Generic.List<vt_PlayerItem> ListPlayerEquipItem = new System.Collections.Generic.List<vt_PlayerItem>();
	public System.Collections.Generic.List<vt_PlayerCostume> ListPlayerCostume = new System.Collections.Generic.List<vt_PlayerCostume>();
	public Dictionary<int, int> ListPlayerSetItemCount = new Dictionary<int, int>(); // int1:SetGroupID, int2:장착된 아이템 갯수
	public System.Collections.Generic.List<vt_PlayerSpecialOption> ListPlayerSpecialOption = new System.Collections.Generic.List<vt_PlayerSpecialOption>();

	/// <summary>
	/// Page number that SelectedPlayerCostume matches against each costume's PageId.
	/// </summary>
	[NonSerialized]
	public int SelectPresetPage;

	public vt_FriendState FriendState = new vt_FriendState();
	public System.Collections.Generic.List<vv_Friend> ListFriend = new System.Collections.Generic.List<vv_Friend>();

	public vt_PlayerSkill Skill = new vt_PlayerSkill();
	/// <summary>
	/// Keyed by guild id. The guild lookups reach this only through the guild id stored in a
	/// member's Profile.
	/// </summary>
	private Dictionary<int, vt_Guild> GuildInfos = new Dictionary<int, vt_Guild>();
	/// <summary>
	/// Keyed by player id. A missing key makes every guild lookup for that player return null.
	/// </summary>
	private Dictionary<long, vt_GuildMember> GuildMemberInfos = new Dictionary<long, vt_GuildMember>();
	public List<vt_GuildMember> GuildMemberList = new List<vt_GuildMember>();

	public List<vv_AchievementDaily> vAchievementDailyList = new List<vv_AchievementDaily>();
	public List<vv_Achievement> vAchievementAccumList = new List<vv_Achievement>();
	public List<vv_AchievementDaily> vEventAchievementDailyList = new List<vv_AchievementDaily>();
	public List<vv_AchievementEvent> vEventAchievementAccumList = new List<vv_AchievementEvent>();
	public Dictionary<AchievementCode, vv_Achievement> vAchievementAccumDic = new Dictionary<AchievementCode, vv_Achievement>();
	public int CurAchievementCompleteCountDaily;
	public int CurAchievementCompleteCountAccrue;
	public int CurAchievementCompleteCountEventDaily;
	public int CurAchievementCompleteCountEventAccrue;
	public List<vv_Quest> vQuestList = new List<vv_Quest>();

	[NonSerialized]
	public bool isQuestEmpty = true;

	[NonSerialized]
	public SkillPage SurvivalSkillPage = new SkillPage();

	[NonSerialized]
	public BattlePVESingleStage LastClearStage = new BattlePVESingleStage();
	public Dictionary<int, BattlePVESingleChapter> ChapterInfoList = new Dictionary<int, BattlePVESingleChapter>();

	[NonSerialized]
	public bool IsStageFirstClear;
	public int DirectGoChapterId;
	public int DirectGoStageId;

	[NonSerialized]
	public BattlePVESingleStartData PVESingleStartInfo = new BattlePVESingleStartData();
	[NonSerialized]
	public BattlePVESingleImmediateResult PVESweepResult = new BattlePVESingleImmediateResult();

	[NonSerialized]
	public List<TermProduct> BuyTermList = new List<TermProduct>();

	public List<vt_Mail> ListMail = new List<vt_Mail>();
	public List<vt_Gift> ListGift = new List<vt_Gift>();

	public List<vt_PlayerFreeGacha> FreeGachaInfoList = new List<vt_PlayerFreeGacha>();

	[NonSerialized]
	public bool isLobbyPopupAlive;

	[NonSerialized]
	public ShopDisplayResult ShopDisplayResult = new ShopDisplayResult();
	[NonSerialized]
	public vCertificate recentCertificate;

	[NonSerialized]
	public SkillBook SkillBookInfo = new SkillBook();
	public l_Stage selectStage = new l_Stage();

	[NonSerialized]
	public ChatLoginResult chatInfo = new ChatLoginResult();

	[NonSerialized]	//date : 2016.09.22 Arena System Added
	public vArenaInfo ArenaInfo;
	[NonSerialized]
	public vArenaRankingInfo ArenaRankingInfo;
	[NonSerialized]
	public vGuildRankingInfo GuildRankingInfo;
	[NonSerialized]
	public bool IsShowPreseasonPopup = false;

	[NonSerialized]
	public int BeforeRivalRank;
	[NonSerialized]
	public vRivalRankingStateInfo CachedRivalRankingInfo;

	[NonSerialized]
	public List<vRivalRanking> CachedRivalRankings = new List<vRivalRanking>();

	[NonSerialized]
	public bool bNewItemUpdate = false;

	[NonSerialized]
	public bool bChatInfo = false;

	#region COLLECTION_FUNC

	//통합 스탯
	[NonSerialized]
	private CharacterStatList statList = new CharacterStatList();
    #endregion

    #region TIMEBOX
    /// <summary>
    /// Looks for buff id 10022 in Cache.Me.Buffers; if present, returns Value1 of the l_Buff table
    /// row with the same id, otherwise 1. IsAnyOpeningTimeBox uses the result as its limit.
    /// </summary>
    public int GetTimeBoxOpenMax()
    {
		Buff timeBoxBuff = Cache.Me.Buffers.Find(x => x.BuffId == 10022);
		if (timeBoxBuff != null)
        {
			l_Buff skill = l_Buff.List.Find(x => x.Id == timeBoxBuff.BuffId);
			return skill.Value1;
        }
        else
        {
            return 1;
        }
    }
    #endregion

    /// <summary>
    /// Returns the balance held in the given currency. Subcategories that GameConst.IsInGameMoney
    /// rejects return 0 before the switch; Goldbar reads the account-level Cash, and every other
    /// case reads the selected player.
    /// </summary>
    public long GetCostToType(ItemSubCategory a_subCategory)
    {
        if (false == GameConst.IsInGameMoney(a_subCategory))
        {
            return 0;
        }

        switch (a_subCategory)
        {
            case ItemSubCategory.Gold:
                return Cache.Me.SelectedPlayer.Gold;
            case ItemSubCategory.Goldbar:
                return Cache.Me.Account.Cash;
            case ItemSubCategory.GoldenArrow:
                return Cache.Me.SelectedPlayer.GoldenArrow;
            case ItemSubCategory.Honor:    //2016.07.15 길드코인 SubCategory를 "명예"에서 "길드코인"으로 변경
                return Cache.Me.SelectedPlayer.GuildCoin;
            case ItemSubCategory.GuildCoin:
                return Cache.Me.SelectedPlayer.GuildCoin;
            case ItemSubCategory.FreeCash:
                return Cache.Me.SelectedPlayer.FreeMarketPoint;
            case ItemSubCategory.LuckyBag:
                return Cache.Me.SelectedPlayer.EventCoin;

            default:
                return 0;
        }
    }

    /// <summary>
    /// First time box with State -2, or null when none has it.
    /// </summary>
    public TimeBox GetStarChestBox()
    {
        return Cache.Me.ListTimeBox.Find(x => x.State == -2);
    }

    /// <summary>
    /// Same account-level Cash value that GetCostToType returns for Goldbar.
    /// </summary>
    public long TotalCash()
    {
        return Cache.Me.Account.Cash;
    }

    /// <summary>
    /// Indexes Pages with SkillBookInfo.SelectedPage, so that page number must lie within the Pages
    /// range.
    /// </summary>
    public System.Collections.Generic.List<vt_StatOption> GetSkillToStatOption()
    {
        return Cache.Me.SkillBookInfo.Pages[Cache.Me.SkillBookInfo.SelectedPage].Skills;
    }
    
    public vt_Player GetPlayerForType(BodyType type)
    {
        return ListPlayer.FirstOrDefault(x => x.BodyType == type);
    }

	/// <summary>
	/// A costume must match both the player id and the preset page; returns null when no entry
	/// matches both.
	/// </summary>
	public vt_PlayerCostume GetCostumeForPlayerIdx(long playerIdx, int presetPage)
	{
        return ListPlayerCostume.FirstOrDefault(x => x.PlayerId == playerIdx && x.PageId == presetPage);
	}

	/// <summary>
	/// Fatigue counts as active when buff 90001 is present, or when booster 4's Value equals the
	/// BattleFatigueWinCount system variable. Only the first call in an active period returns true,
	/// latched by debuffOnce. Example: calls while active return true, false, false; a call while
	/// inactive returns false; the next active call returns true again.
	/// </summary>
	public bool GetTiredBuff()
	{
		// 체력단련 check

		bool isFatigueTimerDuration = false;

		Buff fatigueTimer = Cache.Me.Buffers.Find(x => x.BuffId == 90001);
		if (fatigueTimer != null)
		{
			isFatigueTimerDuration = true;
		}

		// 해당 부스터 중 탈진부스터를 찾는다.
		Extra fatigueBooster = Cache.Me.ExtraList.Find(x => x.ExtraId == 4);
		if (fatigueBooster != null)
		{
			int fatigueWinCountVariabledata = l_SystemVariable.GetData<int>(SystemVariable.BattleFatigueWinCount);
			// Plain equality: a booster Value above or below the system variable does not trigger
			// fatigue.
			if (fatigueWinCountVariabledata == fatigueBooster.Value)
			{
				isFatigueTimerDuration = true;
			}
		}

		if (isFatigueTimerDuration == true)
		{
			if (Cache.Me.debuffOnce == false)
			{
				Cache.Me.debuffOnce = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			// Clearing the latch here lets the next fatigue period report true once again.
			Cache.Me.debuffOnce = false;
			return false;
		}
	}

	/// <summary>
	/// Adds up the values of every skill slot whose function is 51, over each buff that is
	/// unexpired and has a nonzero RemainCount. Example: a buff with SkillFuncion1 = 51 and Value1
	/// = 10, plus SkillFuncion3 = 51 and Value3 = 5, adds 15.
	/// </summary>
	public int GetRaidBuff_ReduceRevivalCost()
	{
		int reduceAmount = 0;

		foreach(var buff in Buffers)
		{
			// The table row is looked up for every buff, before the expiry check decides whether
			// it counts.
			l_Buff completeBuff = List.FirstByID(l_Buff.List, 
				delegate(l_Buff x) {
					return (x.Id == buff.BuffId);
			});

			// The buff counts only if BuffUntil is later than local now minus ServerTimeInterval
			// and RemainCount is not 0, so a negative count such as cnst_iUnlimitedRemainCount
			// still passes.
			if (buff.BuffUntil > DateTime.Now - ServerTimeInterval
				&& buff.RemainCount != 0)
			{
				if (completeBuff.SkillFuncion1 == 51)
					reduceAmount += completeBuff.Value1;

				if (completeBuff.SkillFuncion2 == 51)
					reduceAmount += completeBuff.Value2;

				if (completeBuff.SkillFuncion3 == 51)
					reduceAmount += completeBuff.Value3;
			}
		}

		return reduceAmount;
	}

	/// <summary>
	/// Only sets IsNew on the given objects and does not add them to any list here.
	/// </summary>
	public void MarkNewItems(List<vt_PlayerItem> targetItemDatas)
	{
		foreach (vt_PlayerItem itemData in targetItemDatas)
		{
			itemData.IsNew = true;
		}
	}

	/// <summary>
	/// Clears IsNew on each inventory item whose ItemId appears in the table for the category.
	/// Armor, Costume and Etc all check l_Item, so any of these three clears every item found
	/// there. Categories without a case clear nothing.
	/// </summary>
	public void UnCheckNewItem(ItemMainCategory mainCategory)
	{
		foreach (vt_PlayerItem itemData in ListPlayerItem)
		{
			bool uncheck = false;
			switch (mainCategory)
			{
				case ItemMainCategory.Weapon:
					uncheck = (l_Weapon.List.Find(e => e.Id == itemData.ItemId) != null);
					break;
				case ItemMainCategory.Armor:
				case ItemMainCategory.Costume:
				case ItemMainCategory.Etc:
					uncheck = (l_Item.List.Find(e => e.Id == itemData.ItemId) != null);
					break;
				case ItemMainCategory.Vehicle:
					uncheck = (l_Vehicle.List.Find(e => e.Id == itemData.ItemId) != null);
					break;
			}
			if (uncheck)
				itemData.IsNew = false;
		}
	}

	/// <summary>
	/// Category 0, the default, means any category; otherwise only new items whose
	/// Item.MainCategory matches are counted.
	/// </summary>
	public bool HasNewItem(ItemMainCategory checkMainCategory = 0)
	{
		if (checkMainCategory == 0)
		{
			List<vt_PlayerItem> inven = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew == true);
			if (inven.Count > 0)
				return true;
		}
		else
		{
			List<vt_PlayerItem> inven = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew == true && x.Item.MainCategory == checkMainCategory);
			if (inven.Count > 0)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Category 0 returns at once without clearing anything. Otherwise each new item in the
	/// category has its ItemUiid appended to the caller's list and its IsNew cleared. Entries
	/// already in tempNewItem stay, so the list must be non-null.
	/// </summary>
	public void ClearNewItem(ItemMainCategory checkMainCategory, List<long> tempNewItem)
	{
		if (checkMainCategory == 0)
			return;

		List<vt_PlayerItem> inven = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew == true && x.Item.MainCategory == checkMainCategory);

		for (int i = 0; i < inven.Count; ++i)
		{
			tempNewItem.Add(inven[i].ItemUiid);
			inven[i].IsNew = false;
		}
	}

	/// <summary>
	/// Null when Account is null or when no player's PlayerId equals Account.LastPlayerId.
	/// </summary>
	public vt_Player SelectedPlayer
	{
		get
		{
			vt_Player selectPlayer = null;
			if (Account == null) return null;

			selectPlayer = ListPlayer.FirstOrDefault(x => x.PlayerId == Account.LastPlayerId);

			return selectPlayer;
		}
	}

	public vt_PlayerCostume SelectedPlayerCostume
	{
		get
		{
			// Reads SelectedPlayer.PlayerId, so a selected player must exist before this is
			// called.
			return ListPlayerCostume.FirstOrDefault(x => x.PlayerId == SelectedPlayer.PlayerId && x.PageId == Cache.Me.SelectPresetPage);
		}
	}

	public List<vt_PlayerItem> SelectedPlayerEquipItem
	{
		get
		{
			// Builds a new filtered list on every read; changes to the returned list do not change
			// ListPlayerEquipItem.
			return ListPlayerEquipItem.FindAll(x => x.PlayerId == SelectedPlayer.PlayerId);
		}
	}

	public List<vt_PlayerItem> ListEquippedPlayerItem
	{
		get
		{
			// Resolution is left to vt_PlayerItem.GetEquippedItemList, given the selected costume
			// and the whole inventory.
			return vt_PlayerItem.GetEquippedItemList(SelectedPlayerCostume, ListPlayerItem);
		}
	}

	/// <summary>
	/// Uses the equipped item whose ItemUiid equals the selected costume's Weapon and returns its
	/// l_Weapon row. With no such item, it falls back to the base-look weapon for the selected
	/// player's body type. Either path can return null through FirstOrDefault.
	/// </summary>
	public l_Weapon WeaponLookup
	{
		get
		{
			// 착용 무기 아이콘
			vt_PlayerItem equippedItem = Cache.Me.ListEquippedPlayerItem.Find(e => e.ItemUiid == SelectedPlayerCostume.Weapon);
			if (equippedItem != null)
			{
				return l_Weapon.List.FirstOrDefault(x => x.Id == equippedItem.ItemId);
			}
			else // 기본 무기 아이콘
			{
				return l_Weapon.List.FirstOrDefault(x => x.Id == l_Equip.GetBaseLookItemId(Cache.Me.SelectedPlayer.BodyType, EquipSlotType.Weapon));
			}
		}
	}

	public int Attack
	{
		get
		{
			return Cache.Me.PlayerStatus.CalcAttack;
		}
	}

	public int HP
	{
		get
		{
			return Cache.Me.PlayerStatus.CalcHealth;
		}
	}

	public int Shield
	{
		get
		{
			return Cache.Me.PlayerStatus.CalcShield;
		}
	}

	public List<vt_PlayerItem> GetInvenEquipItems()
	{
		// Keeps weapon, armor, costume and vehicle items whose ItemUiid is absent from
		// ListPlayerEquipItem; the nested Find scans the equip list once per inventory item.
		return Cache.Me.ListPlayerItem.FindAll(x=>(x.Item.MainCategory == ItemMainCategory.Weapon || x.Item.MainCategory == ItemMainCategory.Armor || x.Item.MainCategory == ItemMainCategory.Costume || x.Item.MainCategory == ItemMainCategory.Vehicle) && Cache.Me.ListPlayerEquipItem.Find(y=>y.ItemUiid == x.ItemUiid) == null);
	}

	/// <summary>
	/// Same equipped-item exclusion as GetInvenEquipItems, filtered by subcategory instead.
	/// </summary>
	public List<vt_PlayerItem> GetOnlyInventorySubCategory(ItemSubCategory itemSubCategory)
	{
		return Cache.Me.ListPlayerItem.FindAll(x => x.Item.SubCategory == itemSubCategory && Cache.Me.ListPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null);
	}

	public List<vt_PlayerItem> GetOnlyInventoryMainCategory(ItemMainCategory itemCategory)
	{
		return Cache.Me.ListPlayerItem.FindAll(x => x.Item.MainCategory == itemCategory && Cache.Me.ListPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null);
	}

	/// <summary>
	/// Same equipped-item exclusion, over the three material main categories.
	/// </summary>
	public List<vt_PlayerItem> GetOnlyInventoryMaterial()
	{
		return Cache.Me.ListPlayerItem.FindAll(x => (x.Item.MainCategory == ItemMainCategory.ItemMaterial || x.Item.MainCategory == ItemMainCategory.WeaponMaterial || x.Item.MainCategory == ItemMainCategory.VehicleMaterial) && Cache.Me.ListPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null);
	}

	/// <summary>
	/// Returns true at the first box with State -3; an empty list gives false.
	/// </summary>
	public bool IsBlankTimeBox()
	{

		for (int i = 0; i < Cache.Me.ListTimeBox.Count; i++)
		{
			if (Cache.Me.ListTimeBox[i].State == -3)
			{
				return true;
			}
		}
		return false;

	}

	/// <summary>
	/// Raises bNewItemUpdate only for armor, costume, vehicle and weapon items; it never lowers the
	/// flag and does not touch IsNew.
	/// </summary>
	public void AddNewItem(vt_PlayerItem item)
	{
		if (item.Item.MainCategory == ItemMainCategory.Armor
			|| item.Item.MainCategory == ItemMainCategory.Costume
			|| item.Item.MainCategory == ItemMainCategory.Vehicle
			|| item.Item.MainCategory == ItemMainCategory.Weapon)
		{
			Cache.Me.bNewItemUpdate = true;
		}
	}

	public void AddNewItems(List<vt_PlayerItem> items)
	{
		// Raises the flag whatever the list holds, even when it is empty.
		Cache.Me.bNewItemUpdate = true;
	}

	/// <summary>
	/// Null when the player id has no cached member entry.
	/// </summary>
	public vt_GuildMember GetSelectedGuildMemberInfo(long playerId)
	{
		vt_GuildMember guildMemberInfo = null;
		GuildMemberInfos.TryGetValue(playerId, out guildMemberInfo);
		return guildMemberInfo;
	}

	public vt_GuildMember GetSelectedGuildMemberInfo()
	{
		// Needs a non-null SelectedPlayer, because its PlayerId is read.
		return GetSelectedGuildMemberInfo(SelectedPlayer.PlayerId);
	}

	/// <summary>
	/// Replaces an existing entry under the same player id or adds a new one; there is never more
	/// than one entry per key.
	/// </summary>
	public void AddOrUpdateMyGuildMemberInfo(long key, vt_GuildMember member)
	{
		if (GuildMemberInfos.ContainsKey(key))
		{
			GuildMemberInfos[key] = member;
		}
		else
		{
			GuildMemberInfos.Add(key, member);
		}
	}

	/// <summary>
	/// Two-step lookup: player id gives the member, whose Profile.GuildId gives the guild. Null if
	/// either step misses.
	/// </summary>
	public vt_Guild GetGuildInfoWithPlayerId(long playerId)
	{
		vt_Guild guildInfo = null;

		vt_GuildMember guildMemberInfo = null;
		GuildMemberInfos.TryGetValue(playerId, out guildMemberInfo);
		if (guildMemberInfo != null)
		{
			GuildInfos.TryGetValue(guildMemberInfo.Profile.GuildId, out guildInfo);
		}

		return guildInfo;
	}

	public vt_Guild GetSelectedGuildInfo()
	{
		vt_Guild guildInfo = null;

		vt_GuildMember guildMemberInfo = GetSelectedGuildMemberInfo();
		if (guildMemberInfo != null)
		{
			GuildInfos.TryGetValue(guildMemberInfo.Profile.GuildId, out guildInfo);
		}

		return guildInfo;
	}

	public void AddOrUpdateMyGuildInfo(int key, vt_Guild info)
	{
		if (GuildInfos.ContainsKey(key))
		{
			GuildInfos[key] = info;
		}
		else
		{
			GuildInfos.Add(key, info);
		}
	}

	/// <summary>
	/// Does nothing when no guild resolves for the player, which leaves the member entry in place.
	/// The guild entry is removed only while both dictionaries hold the same number of entries.
	/// Example: 1 guild and 1 member removes both; 1 guild and 2 members removes only this member.
	/// </summary>
	public void RemoveGuildAllInfo(long playerId)
	{
		vt_Guild guildInfo = GetGuildInfoWithPlayerId(playerId);
		if (guildInfo == null)
		{
			return;
		}

		if (GuildInfos.Count == GuildMemberInfos.Count)
		{
			GuildInfos.Remove(guildInfo.GuildId);
		}

		GuildMemberInfos.Remove(playerId);
	}

	public bool IsGuildEnchantBuff(int guildBuffType, int level)
	{
		bool isEnchantBuff = false;

		vt_Guild guildInfo_Selected = Cache.Me.GetSelectedGuildInfo();
		// Returns false when the selected player has no guild info.
		if (guildInfo_Selected != null
			&& guildBuffType == guildInfo_Selected.EnchantBuffType
			&& level == guildInfo_Selected.EnchantBuffLevel)
		{
			// Remaining time until the guild's enchant buff expires, measured against the server
			// time from UIHelper.
			System.TimeSpan timeGap = guildInfo_Selected.EnchantBuffExpirationTime.Subtract(UIHelp.UIHelper.GetNowServerTime());

			// The cast truncates, so at least one whole second must remain; 0.6 seconds left
			// becomes 0 and gives false.
			if ((int)timeGap.TotalSeconds > 0)
			{
				isEnchantBuff = true;
			}
		}

		return isEnchantBuff;
	}

	/// <summary>
	/// True once the number of boxes with State 0 reaches the limit. Example: with no buff 10022
	/// the limit is 1, so a single opening box returns true.
	/// </summary>
	public bool IsAnyOpeningTimeBox()
	{
		int timeboxOpenMax = GetTimeBoxOpenMax();
		List<TimeBox> timeboxOpeningList = ListTimeBox.FindAll(x => x.State == 0);
		if (timeboxOpeningList.Count >= timeboxOpenMax)
		{
			return true;
		}
		return false;
	}

	#region MULTIPLAY

	//date : 2016 10.05 Fixd MatchingStyle Prototype
	[NonSerialized]
	private EMatchingStyle m_matchingStyle;
	public EMatchingStyle MatchingStyle
	{
		get { return m_matchingStyle; }
		set { m_matchingStyle = value; }
	}

	/// <summary>
	/// Reads true when the enum's integer value is 100 or more. Setting false resets the style to
	/// Arena. Setting true changes a value below 100 to Fixed and leaves values of 100 or more as
	/// they are.
	/// </summary>
	public bool alreadyFixedMatching
	{
		get
		{
			return (int)m_matchingStyle >= 100;
		}

		set
		{
			if(!value)
			{
				m_matchingStyle = EMatchingStyle.Arena;
			}
			else
			{
				if ((int)m_matchingStyle < 100)
					m_matchingStyle = EMatchingStyle.Fixed;
			}
		}
	}

	[NonSerialized]
	private bool m_lockMatchInvite;

	public bool LockMatchInvite
	{
		get { return m_lockMatchInvite; }
		set { m_lockMatchInvite = value; }
	}

	/// <summary>
	/// Read-only mirror of LockMatchInvite that returns the same backing field.
	/// </summary>
	public bool MustRejectMatchInvite
	{
		get { return m_lockMatchInvite; }
	}

	[System.NonSerialized]
	public MatchUserInfo friendlyMatchRequester;

	#endregion

	#region 남은 New미션 확인용.
	public bool newPostFlag { get; set; }
	public bool newAchievement { get; set; }
	public bool newAchievementEvent { get; set; }
	public bool newAchievementDaily { get; set; }

	public bool newAttendanceReward { get; set; }
	public bool newQuest { get; set; }
	public bool newFriendInviteList { get; set; }
	public bool newSkill { get; set; }
	public bool newInven { get; set; }
	public bool newShop { get; set; }

	// 누적 출석 new
	public bool newAttendance_Accrue { get; set; }
	// 연속 출석 new
	public bool newAttendance_Continue { get; set; }

	// 어센드 시즌 시작
	public bool newArenaSeasonStart { get; set; }
	// 어센드 시즌 종료
	public bool newArenaSeasonFinish { get; set; }
	// 내 라이벌 결과 new
	public bool newRivalRankingResult { get; set; }

	// 길드 new
	public bool newGuild { get; set; }

	// 보급상자 new
	public bool newStarBox { get; set; }

	// 이벤트 new
	public bool newEvent { get; set; }
	public string newShopEvent { get; set; }
	#endregion

	public int NationalAthlete { get; set; }

	public int popupMessageId { get; set; }
	/// <summary>
	/// Has no initializer, so it stays null until something assigns a list.
	/// </summary>
	public List<string> popupMessageParam { get; set; }

	#region 길드 와 대결
	[NonSerialized]
	public GuildEntrance CachedGuildEnterance = new GuildEntrance();
	[NonSerialized]
	public bool IsGuildVisitor = false;
	#endregion

	#region Boss Raid
	[NonSerialized]
	public vEnterBossRaidEx _enterBossRaid;
	#endregion

	[NonSerialized]
	public bool IsShowMaxBoxSlotWarningPopup;

	[NonSerialized]
	public  bool OpenGuild = false;

	[NonSerialized]
	public bool advertiseEnabled = false;

	[NonSerialized]
	public long EnemyGuildCoin = 0L;
}
