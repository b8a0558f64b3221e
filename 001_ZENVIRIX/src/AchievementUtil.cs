using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Counts what the player does towards achievements (AchievementRpc) and towards the ongoing quest
/// (QuestRpc). A quest action counts only while the quest the player is on has that code. Battle
/// actions are gathered from UpdateBattleStartAchievement on and sent once by BattleResult;
/// achievements the server reports as reached are toasted by ShowAchievementSimpleToastPopup.
/// </summary>
public static class AchievementUtil
{
	// Item rank from which gear counts as rare and as heroic (UIHelper.GetRankColorStr ranks).
	private const int RareRank = 2;
	private const int HeroicRank = 3;

	private static readonly Dictionary<QuestCode, int> battleQuestCounts = new Dictionary<QuestCode, int>();
	private static readonly List<int> reachedAchievementIds = new List<int>();
	private static int lastLevel = -1;

	public static void IncreaseAchievementCount(AchievementCode code, int count = 1, Action callback = null)
	{
		AchievementRpcHelper.Action((int)code, count, successId =>
		{
			if (successId > 0)
				reachedAchievementIds.Add(successId);
			if (callback != null)
				callback();
		});
	}

	/// <summary>
	/// Sends count for code when it is the code of the current quest; refresh fetches the quests
	/// again afterwards. callback runs in every case, after the server answered when one was asked.
	/// </summary>
	public static void IncreaseQuestCount(QuestCode code, bool refresh = false, int count = 1, Action callback = null)
	{
		vv_Quest quest = QuestHelper.GetCurrentQuest();
		if (quest == null || quest.ActionCode != (int)code || count <= 0)
		{
			if (callback != null)
				callback();
			return;
		}
		QuestRpcHelper.QuestAction((int)code, count, e =>
		{
			if (e != null)
				RpcExceptionHandling.ShowCommonPopup(e);
			if (e == null && refresh)
				QuestRpcHelper.CheckOngoingQuest(e2 => { if (callback != null) callback(); });
			else if (callback != null)
				callback();
		});
	}

	/// <summary>Like IncreaseQuestCount, but only while the quest is still being played (not ended or finished).</summary>
	public static void IncreaseQuestCountAfterCheck(QuestCode code, bool refresh, int count)
	{
		QUEST_STATE state = QuestHelper.GetCurrentQuestState();
		if (state == QUEST_STATE.END || state == QUEST_STATE.FINISH)
			return;
		IncreaseQuestCount(code, refresh, count);
	}

	public static void UpdateEnchatAchievement(EnchantResult r)
	{
		IncreaseQuestCount(QuestCode.GoldEnchant);
	}

	public static void UpdateImmediatelyEnchantAchievement(Action callback)
	{
		IncreaseQuestCount(QuestCode.EnchantAnyGear, false, 1, callback);
	}

	/// <summary>
	/// Gear achievements count equipped parts as bits: the counts shown are the numbers of bits set.
	/// </summary>
	public static void ConvertBitToCount(vv_Achievement data, ref int currentCount, ref int maxCount)
	{
		AchievementCode code = (AchievementCode)data.ActionCode;
		if (code != AchievementCode.AllEquipRare && code != AchievementCode.AllEquipHeroic)
			return;
		currentCount = BitCount(currentCount);
		maxCount = BitCount(maxCount);
	}

	private static int BitCount(int value)
	{
		int n = 0;
		for (uint v = (uint)value; v != 0; v &= v - 1)
			n++;
		return n;
	}

	/// <summary>Counts the all-parts achievements and quests when every equipped part reaches the rank.</summary>
	public static void UpdateEquipItemAchievement(vt_PlayerCostume costume, List<vt_PlayerItem> equippedItems, long equipItemUiid)
	{
		if (equippedItems == null || equippedItems.Count == 0)
			return;
		List<l_Item> items = equippedItems.Select(x => l_Item.List.Find(t => t.Id == x.ItemId)).Where(t => t != null).ToList();
		bool gear = items.Count(t => t.MainCategory == ItemMainCategory.Weapon || t.MainCategory == ItemMainCategory.Armor) > 0;
		if (gear && items.Where(t => t.MainCategory == ItemMainCategory.Weapon || t.MainCategory == ItemMainCategory.Armor).All(t => t.Rank >= RareRank))
		{
			IncreaseAchievementCount(AchievementCode.AllEquipRare);
			IncreaseQuestCount(QuestCode.AllPartRareEquip);
		}
		if (gear && items.Where(t => t.MainCategory == ItemMainCategory.Weapon || t.MainCategory == ItemMainCategory.Armor).All(t => t.Rank >= HeroicRank))
			IncreaseAchievementCount(AchievementCode.AllEquipHeroic);
	}

	public static void UpdateArenaBoxQuest(bool refresh)
	{
		IncreaseQuestCount(QuestCode.GetArenaChest, refresh);
	}

	public static void UpdateEquipSkill()
	{
		IncreaseQuestCount(QuestCode.EquipAnySkill);
	}

	public static void UpdateSteal()
	{
		IncreaseQuestCount(QuestCode.Steal3);
	}

	public static void UpdateFriend()
	{
		IncreaseQuestCount(QuestCode.MakeFriendArranged);
	}

	public static void UpdateUseEmoticon()
	{
		IncreaseQuestCount(QuestCode.Emoticon3);
	}

	/// <summary>Immediate clears of a stage count as clears of it for the quest named Clear{chapter}by{stage}.</summary>
	public static void UpdateUseMysteryCrystal(int chapterId, int stageId, int immediateCount, List<BattlePVESingleImmediateEachResult> resultList)
	{
		QuestCode code;
		if (Enum.TryParse("Clear" + chapterId + "by" + stageId, out code))
			IncreaseQuestCount(code, false, immediateCount);
	}

	/// <summary>Counts the level achievement once for each level the selected player gained since the last look.</summary>
	public static void UpdateLevelUpAchievement(bool notifyPlatform)
	{
		int level = Cache.Me.SelectedPlayer.Level;
		if (lastLevel >= 0 && level > lastLevel)
		{
			IncreaseAchievementCount(AchievementCode.GetLevel, level - lastLevel);
			if (notifyPlatform)
				SocialAchievementUtil.LevelUp(level);
		}
		lastLevel = level;
	}

	public static void UpdateBattleStartAchievement()
	{
		battleQuestCounts.Clear();
	}

	private static void AddBattleCount(QuestCode code)
	{
		int count;
		battleQuestCounts.TryGetValue(code, out count);
		battleQuestCounts[code] = count + 1;
	}

	public static void UpdateBattleAchievementCount(c_BattleFiredSkill firedSkill)
	{
		AddBattleCount(QuestCode.UseSkillArena);
		if (firedSkill.hitPoint == HitPoint.Head)
			AddBattleCount(QuestCode.SuccessHeadShotArena);
		if (firedSkill.hitType == HitType.Weak || firedSkill.hitType == HitType.PvpWeak)
			AddBattleCount(QuestCode.SuccessAttackWeakArena);
		if (firedSkill.hitPoint == HitPoint.HorseHead)
			AddBattleCount(QuestCode.AttackVehicleHead1Arena);
	}

	public static void UpdateBattleBuf(c_BattleFiredBuff firedBuff)
	{
		if (firedBuff.isShieldBreak)
			AddBattleCount(QuestCode.ShieldBreakerArena);
	}

	/// <summary>No quest or achievement counts battle items.</summary>
	public static void UdpateBattleUseItem(c_BattlePlayerSkill playerItem)
	{
	}

	/// <summary>Sends what the battle counted for the current quest, then calls onSuccess.</summary>
	public static void BattleResult(Action onSuccess)
	{
		vv_Quest quest = QuestHelper.GetCurrentQuest();
		int count;
		if (quest == null || !battleQuestCounts.TryGetValue((QuestCode)quest.ActionCode, out count))
			count = 0;
		battleQuestCounts.Clear();
		IncreaseQuestCount(quest == null ? 0 : (QuestCode)quest.ActionCode, false, count, onSuccess);
	}

	/// <summary>
	/// Toasts each achievement reached since the last call, one after another, then calls onDone.
	/// onLeave is called instead when a toast cannot be shown.
	/// </summary>
	public static void ShowAchievementSimpleToastPopup(Action onDone, Action onLeave)
	{
		if (reachedAchievementIds.Count == 0)
		{
			if (onDone != null)
				onDone();
			return;
		}
		int id = reachedAchievementIds[0];
		reachedAchievementIds.RemoveAt(0);
		SimpleToastPopup popup = SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalAchievementMessage(id).TitleText, () => ShowAchievementSimpleToastPopup(onDone, onLeave));
		if (popup == null && onLeave != null)
			onLeave();
	}
}
