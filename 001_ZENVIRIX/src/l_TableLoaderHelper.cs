/*
 * Loads game data tables from CSV text and enrolls a verification member for each table it loads.
 * Each public static method handles one table type: it passes the caller's csv string to that
 * type's static LoadFromCSV, then adds the same type's verifySecure to
 * l_TableLoader.TableVerifiers. That list is the only state these methods touch, and all of them
 * share it, so entries line up in the order the caller runs the loaders. Many tables come in
 * families of suffix variants, and each variant has its own loader and its own verifier entry.
 */
using UnityEngine;

/// <summary>
/// Has no fields and no instance members. Each member is a static loader named LoadFromCSV_
/// followed by the exact type it drives, so a caller that knows a table's type name knows which
/// loader to call. The loaders don't depend on one another: none calls another and none records
/// which tables have already loaded, so the caller picks the set of tables and their order.
/// </summary>
public class l_TableLoaderHelper
{		
	/// <summary>
	/// First of eight AchievementEventMessage variants, suffixed CN, En, Ja, Ko, TW, Th, UG and Vi
	/// in that order. Each variant is its own type with its own LoadFromCSV and verifySecure, so
	/// loading one variant neither loads nor registers any of the others.
	/// </summary>
	public static void LoadFromCSV_l_AchievementEventMessageCN(string csv)
	{
		// LoadFromCSV runs before the registration. If parsing throws, the exception leaves this
		// method before Add, so a table whose CSV failed never gets a verifier entry. Entries that
		// earlier loaders added stay in the list.
		l_AchievementEventMessageCN.LoadFromCSV(csv);
		// Nothing here looks for an existing entry. A second call to this loader appends
		// verifySecure again unless TableVerifiers itself refuses duplicates, so a reload pass
		// that reuses these methods grows the list by one entry per call.
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageCN.verifySecure);
	}
	
	/// <summary>
	/// The csv argument goes through unchanged, with no null or empty check in this wrapper. How a
	/// null or empty string is handled is decided entirely inside
	/// l_AchievementEventMessageEn.LoadFromCSV.
	/// </summary>
	public static void LoadFromCSV_l_AchievementEventMessageEn(string csv)
	{
		l_AchievementEventMessageEn.LoadFromCSV(csv);
		// If TableVerifiers were null, this Add would throw NullReferenceException after
		// LoadFromCSV had already filled the table. The table would then hold data but have no
		// verifier registered.
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageJa(string csv)
	{
		l_AchievementEventMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageKo(string csv)
	{
		l_AchievementEventMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageTW(string csv)
	{
		l_AchievementEventMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageTh(string csv)
	{
		l_AchievementEventMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageUG(string csv)
	{
		l_AchievementEventMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementEventMessageVi(string csv)
	{
		l_AchievementEventMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEventMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loading this table doesn't trigger any of the AchievementEventMessage loaders above, and
	/// none of them triggers it. The base table and its message variants each need their own call.
	/// </summary>
	public static void LoadFromCSV_l_AchievementEvent(string csv)
	{
		l_AchievementEvent.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementEvent.verifySecure);
	}
	
	/// <summary>
	/// Starts the AchievementMessage family: eight variants with the same suffix order as the
	/// AchievementEventMessage group, CN first and Vi last.
	/// </summary>
	public static void LoadFromCSV_l_AchievementMessageCN(string csv)
	{
		l_AchievementMessageCN.LoadFromCSV(csv);
		// Every loader ends with one Add of its own type's verifySecure, so once a full load pass
		// is done, the number of entries in TableVerifiers equals the number of loader calls that
		// returned normally.
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageEn(string csv)
	{
		l_AchievementMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageJa(string csv)
	{
		l_AchievementMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageKo(string csv)
	{
		l_AchievementMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageTW(string csv)
	{
		l_AchievementMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageTh(string csv)
	{
		l_AchievementMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageUG(string csv)
	{
		l_AchievementMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_AchievementMessageVi(string csv)
	{
		l_AchievementMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AchievementMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Achievement is separate from both message families above it. Its verifier covers only this
	/// type, and loading it does not pull in any message variant.
	/// </summary>
	public static void LoadFromCSV_l_Achievement(string csv)
	{
		l_Achievement.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Achievement.verifySecure);
	}
	
	/// <summary>
	/// Like the other unsuffixed tables, this one has exactly one loader. Each call adds one
	/// verifier entry.
	/// </summary>
	public static void LoadFromCSV_l_Advertise(string csv)
	{
		l_Advertise.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Advertise.verifySecure);
	}
	
	/// <summary>
	/// The four Arena loaders from here through l_ArenaPvpReward are independent calls that happen
	/// to sit side by side. Each registers only its own table's verifySecure, in whatever order the
	/// caller invokes them.
	/// </summary>
	public static void LoadFromCSV_l_ArenaDailyReward(string csv)
	{
		l_ArenaDailyReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaDailyReward.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaMap(string csv)
	{
		l_ArenaMap.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaMap.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaPvpResult(string csv)
	{
		l_ArenaPvpResult.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaPvpResult.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaPvpReward(string csv)
	{
		l_ArenaPvpReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaPvpReward.verifySecure);
	}
	
	/// <summary>
	/// ArenaRankMessage family: eight variants in the order CN, En, Ja, Ko, TW, Th, UG, Vi. The
	/// unsuffixed l_ArenaRank sits further down and has its own loader.
	/// </summary>
	public static void LoadFromCSV_l_ArenaRankMessageCN(string csv)
	{
		l_ArenaRankMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageEn(string csv)
	{
		l_ArenaRankMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageJa(string csv)
	{
		l_ArenaRankMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageKo(string csv)
	{
		l_ArenaRankMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageTW(string csv)
	{
		l_ArenaRankMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageTh(string csv)
	{
		l_ArenaRankMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageUG(string csv)
	{
		l_ArenaRankMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankMessageVi(string csv)
	{
		l_ArenaRankMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankMessageVi.verifySecure);
	}
	
	/// <summary>
	/// ArenaRankRewardMessage family of eight. The unsuffixed l_ArenaRankReward follows at the end
	/// of the group and is a different type with its own verifier.
	/// </summary>
	public static void LoadFromCSV_l_ArenaRankRewardMessageCN(string csv)
	{
		l_ArenaRankRewardMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageEn(string csv)
	{
		l_ArenaRankRewardMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageJa(string csv)
	{
		l_ArenaRankRewardMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageKo(string csv)
	{
		l_ArenaRankRewardMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageTW(string csv)
	{
		l_ArenaRankRewardMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageTh(string csv)
	{
		l_ArenaRankRewardMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageUG(string csv)
	{
		l_ArenaRankRewardMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaRankRewardMessageVi(string csv)
	{
		l_ArenaRankRewardMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankRewardMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads only l_ArenaRankReward. The eight ArenaRankRewardMessage loaders just above have to be
	/// called separately if their data is needed.
	/// </summary>
	public static void LoadFromCSV_l_ArenaRankReward(string csv)
	{
		l_ArenaRankReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRankReward.verifySecure);
	}
	
	/// <summary>
	/// l_ArenaRank is loaded here, after the reward table in source order. Source order has no
	/// effect at run time; only the order of the caller's calls shapes TableVerifiers.
	/// </summary>
	public static void LoadFromCSV_l_ArenaRank(string csv)
	{
		l_ArenaRank.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaRank.verifySecure);
	}
	
	/// <summary>
	/// ArenaSeasonRewardMessage family of eight, followed by the unsuffixed l_ArenaSeasonReward
	/// loader.
	/// </summary>
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageCN(string csv)
	{
		l_ArenaSeasonRewardMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageEn(string csv)
	{
		l_ArenaSeasonRewardMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageJa(string csv)
	{
		l_ArenaSeasonRewardMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageKo(string csv)
	{
		l_ArenaSeasonRewardMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageTW(string csv)
	{
		l_ArenaSeasonRewardMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageTh(string csv)
	{
		l_ArenaSeasonRewardMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageUG(string csv)
	{
		l_ArenaSeasonRewardMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ArenaSeasonRewardMessageVi(string csv)
	{
		l_ArenaSeasonRewardMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonRewardMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Single-table loader for l_ArenaSeasonReward. Its verifier entry is separate from the eight
	/// message-variant entries registered by the loaders above.
	/// </summary>
	public static void LoadFromCSV_l_ArenaSeasonReward(string csv)
	{
		l_ArenaSeasonReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArenaSeasonReward.verifySecure);
	}
	
	/// <summary>
	/// Begins a run of unsuffixed single-table loaders that lasts through l_BattleGrade. Each
	/// follows the same load-then-register sequence.
	/// </summary>
	public static void LoadFromCSV_l_ArrowResource(string csv)
	{
		l_ArrowResource.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ArrowResource.verifySecure);
	}
	
	/// <summary>
	/// l_AttendanceMaster and l_Attendance, on the next loader, are distinct types. Loading one
	/// does not load the other, and each adds its own verifier.
	/// </summary>
	public static void LoadFromCSV_l_AttendanceMaster(string csv)
	{
		l_AttendanceMaster.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_AttendanceMaster.verifySecure);
	}
	
	public static void LoadFromCSV_l_Attendance(string csv)
	{
		l_Attendance.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Attendance.verifySecure);
	}
	
	/// <summary>
	/// The csv text is forwarded as is. Any splitting, header handling or type conversion happens
	/// inside l_BGMSound.LoadFromCSV, not in this wrapper.
	/// </summary>
	public static void LoadFromCSV_l_BGMSound(string csv)
	{
		l_BGMSound.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BGMSound.verifySecure);
	}
	
	public static void LoadFromCSV_l_BattleEmoticon(string csv)
	{
		l_BattleEmoticon.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BattleEmoticon.verifySecure);
	}
	
	/// <summary>
	/// If LoadFromCSV throws here, the caller receives the exception directly, because this wrapper
	/// neither catches nor logs it.
	/// </summary>
	public static void LoadFromCSV_l_BattleField(string csv)
	{
		l_BattleField.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BattleField.verifySecure);
	}
	
	public static void LoadFromCSV_l_BattleGrade(string csv)
	{
		l_BattleGrade.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BattleGrade.verifySecure);
	}
	
	/// <summary>
	/// BigMessage has six variants, CN, En, Ja, Ko, TW and Th, fewer than most message families in
	/// this class. A caller that walks a suffix list has to use this family's own set.
	/// </summary>
	public static void LoadFromCSV_l_BigMessageCN(string csv)
	{
		l_BigMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_BigMessageEn(string csv)
	{
		l_BigMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_BigMessageJa(string csv)
	{
		l_BigMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_BigMessageKo(string csv)
	{
		l_BigMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_BigMessageTW(string csv)
	{
		l_BigMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageTW.verifySecure);
	}
	
	/// <summary>
	/// Th is the last BigMessage variant loaded by this class. The next loader belongs to the
	/// unrelated l_Buff table.
	/// </summary>
	public static void LoadFromCSV_l_BigMessageTh(string csv)
	{
		l_BigMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_BigMessageTh.verifySecure);
	}
	
	/// <summary>
	/// l_Buff stands alone, with no suffix variants. One call loads it and adds one verifier.
	/// </summary>
	public static void LoadFromCSV_l_Buff(string csv)
	{
		l_Buff.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Buff.verifySecure);
	}
	
	/// <summary>
	/// ChapterMessage family: eight suffix variants from CN to Vi. The unsuffixed l_Chapter follows
	/// and is loaded by its own method.
	/// </summary>
	public static void LoadFromCSV_l_ChapterMessageCN(string csv)
	{
		l_ChapterMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageEn(string csv)
	{
		l_ChapterMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageJa(string csv)
	{
		l_ChapterMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageKo(string csv)
	{
		l_ChapterMessageKo.LoadFromCSV(csv);
		// As with every variant, the Ko table is filled before its verifier is added, so the
		// registered verifySecure refers to a table that has at least passed through LoadFromCSV.
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageTW(string csv)
	{
		l_ChapterMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageTh(string csv)
	{
		l_ChapterMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageUG(string csv)
	{
		l_ChapterMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ChapterMessageVi(string csv)
	{
		l_ChapterMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ChapterMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads l_Chapter only. Its message variants above each need their own call.
	/// </summary>
	public static void LoadFromCSV_l_Chapter(string csv)
	{
		l_Chapter.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Chapter.verifySecure);
	}
	
	/// <summary>
	/// Starts a run of unsuffixed loaders that lasts through l_Equip. Each touches only its own
	/// type and the shared verifier list.
	/// </summary>
	public static void LoadFromCSV_l_CharacterProfile(string csv)
	{
		l_CharacterProfile.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_CharacterProfile.verifySecure);
	}
	
	/// <summary>
	/// l_CharacterProfile and l_Character are separate types with separate verifiers. Calling one
	/// loader does not satisfy the other.
	/// </summary>
	public static void LoadFromCSV_l_Character(string csv)
	{
		l_Character.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Character.verifySecure);
	}
	
	public static void LoadFromCSV_l_ClearRank(string csv)
	{
		l_ClearRank.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ClearRank.verifySecure);
	}
	
	public static void LoadFromCSV_l_Disassemble(string csv)
	{
		l_Disassemble.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Disassemble.verifySecure);
	}
	
	/// <summary>
	/// l_EffectSound, l_Effect and l_EffectTrigger are three distinct types loaded by three
	/// distinct calls. Nothing here links their loading.
	/// </summary>
	public static void LoadFromCSV_l_EffectSound(string csv)
	{
		l_EffectSound.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EffectSound.verifySecure);
	}
	
	public static void LoadFromCSV_l_Effect(string csv)
	{
		l_Effect.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Effect.verifySecure);
	}
	
	public static void LoadFromCSV_l_EffectTrigger(string csv)
	{
		l_EffectTrigger.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EffectTrigger.verifySecure);
	}
	
	/// <summary>
	/// Same two-step sequence as every other loader: LoadFromCSV on the given text, then
	/// registration of l_EmulDetection.verifySecure in the shared list.
	/// </summary>
	public static void LoadFromCSV_l_EmulDetection(string csv)
	{
		l_EmulDetection.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EmulDetection.verifySecure);
	}
	
	public static void LoadFromCSV_l_Enchant(string csv)
	{
		l_Enchant.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Enchant.verifySecure);
	}
	
	/// <summary>
	/// l_EquipSlot and l_Equip, on the next loader, are independent. Either can be loaded without
	/// the other as far as this class is concerned.
	/// </summary>
	public static void LoadFromCSV_l_EquipSlot(string csv)
	{
		l_EquipSlot.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EquipSlot.verifySecure);
	}
	
	public static void LoadFromCSV_l_Equip(string csv)
	{
		l_Equip.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Equip.verifySecure);
	}
	
	/// <summary>
	/// ErrorMessage family: eight variants in the usual CN, En, Ja, Ko, TW, Th, UG, Vi order. This
	/// class has no unsuffixed error table loader next to them.
	/// </summary>
	public static void LoadFromCSV_l_ErrorMessageCN(string csv)
	{
		l_ErrorMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageEn(string csv)
	{
		l_ErrorMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageJa(string csv)
	{
		l_ErrorMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageKo(string csv)
	{
		l_ErrorMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageTW(string csv)
	{
		l_ErrorMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageTh(string csv)
	{
		l_ErrorMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageUG(string csv)
	{
		l_ErrorMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ErrorMessageVi(string csv)
	{
		l_ErrorMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ErrorMessageVi.verifySecure);
	}
	
	/// <summary>
	/// EtcMessage family of eight suffix variants. Like the ErrorMessage group above, it has no
	/// unsuffixed companion loader in this class.
	/// </summary>
	public static void LoadFromCSV_l_EtcMessageCN(string csv)
	{
		l_EtcMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageEn(string csv)
	{
		l_EtcMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageJa(string csv)
	{
		l_EtcMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageKo(string csv)
	{
		l_EtcMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageTW(string csv)
	{
		l_EtcMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageTh(string csv)
	{
		l_EtcMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageUG(string csv)
	{
		l_EtcMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_EtcMessageVi(string csv)
	{
		l_EtcMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EtcMessageVi.verifySecure);
	}
	
	/// <summary>
	/// EventAttendanceMaster and EventAttendance are two separate types. The next two loaders must
	/// both be called for both to be loaded and registered.
	/// </summary>
	public static void LoadFromCSV_l_EventAttendanceMaster(string csv)
	{
		l_EventAttendanceMaster.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventAttendanceMaster.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventAttendance(string csv)
	{
		l_EventAttendance.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventAttendance.verifySecure);
	}
	
	/// <summary>
	/// l_EventLabel is a standalone table with one loader and one verifier entry per call.
	/// </summary>
	public static void LoadFromCSV_l_EventLabel(string csv)
	{
		l_EventLabel.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventLabel.verifySecure);
	}
	
	/// <summary>
	/// EventUiMessage family: eight variants, CN through Vi, each its own type.
	/// </summary>
	public static void LoadFromCSV_l_EventUiMessageCN(string csv)
	{
		l_EventUiMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageEn(string csv)
	{
		l_EventUiMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageJa(string csv)
	{
		l_EventUiMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageKo(string csv)
	{
		l_EventUiMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageTW(string csv)
	{
		l_EventUiMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageTh(string csv)
	{
		l_EventUiMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageUG(string csv)
	{
		l_EventUiMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_EventUiMessageVi(string csv)
	{
		l_EventUiMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_EventUiMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Evolution is loaded on its own. It has no suffix variants here.
	/// </summary>
	public static void LoadFromCSV_l_Evolution(string csv)
	{
		l_Evolution.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Evolution.verifySecure);
	}
	
	/// <summary>
	/// ExUiMessage has nine loaders: CN, En, Ja, Ko, TW, then the unsuffixed l_ExUiMessage, then
	/// Th, UG and Vi. Source order doesn't matter at run time, but suffix-driven code has to
	/// include the unsuffixed type as well.
	/// </summary>
	public static void LoadFromCSV_l_ExUiMessageCN(string csv)
	{
		l_ExUiMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageEn(string csv)
	{
		l_ExUiMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageJa(string csv)
	{
		l_ExUiMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageKo(string csv)
	{
		l_ExUiMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageTW(string csv)
	{
		l_ExUiMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageTW.verifySecure);
	}
	
	/// <summary>
	/// l_ExUiMessage, with no suffix, is a type distinct from its suffixed siblings. It is loaded
	/// and verified by this method alone, even though it sits in the middle of the variant list.
	/// </summary>
	public static void LoadFromCSV_l_ExUiMessage(string csv)
	{
		l_ExUiMessage.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessage.verifySecure);
	}
	
	/// <summary>
	/// The ExUiMessage variants resume after the unsuffixed table. Th, UG and Vi follow the same
	/// load-then-register steps as the earlier five.
	/// </summary>
	public static void LoadFromCSV_l_ExUiMessageTh(string csv)
	{
		l_ExUiMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageUG(string csv)
	{
		l_ExUiMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ExUiMessageVi(string csv)
	{
		l_ExUiMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExUiMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_ExpireItem is a single table. One call parses it and enrolls its verifier.
	/// </summary>
	public static void LoadFromCSV_l_ExpireItem(string csv)
	{
		l_ExpireItem.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ExpireItem.verifySecure);
	}
	
	/// <summary>
	/// The FirstName_ family joins its suffix with an underscore, and its fourth variant is spelled
	/// _Kr, not Ko as in the message families. Code that builds loader names from a suffix has to
	/// use each family's own spelling.
	/// </summary>
	public static void LoadFromCSV_l_FirstName_CN(string csv)
	{
		l_FirstName_CN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_CN.verifySecure);
	}
	
	public static void LoadFromCSV_l_FirstName_En(string csv)
	{
		l_FirstName_En.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_En.verifySecure);
	}
	
	public static void LoadFromCSV_l_FirstName_Ja(string csv)
	{
		l_FirstName_Ja.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_Ja.verifySecure);
	}
	
	/// <summary>
	/// Loads l_FirstName_Kr, the variant whose suffix differs from the Ko spelling used by the
	/// message families.
	/// </summary>
	public static void LoadFromCSV_l_FirstName_Kr(string csv)
	{
		l_FirstName_Kr.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_Kr.verifySecure);
	}
	
	public static void LoadFromCSV_l_FirstName_TW(string csv)
	{
		l_FirstName_TW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_TW.verifySecure);
	}
	
	public static void LoadFromCSV_l_FirstName_Th(string csv)
	{
		l_FirstName_Th.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_Th.verifySecure);
	}
	
	public static void LoadFromCSV_l_FirstName_UG(string csv)
	{
		l_FirstName_UG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_UG.verifySecure);
	}
	
	/// <summary>
	/// Last FirstName_ variant. Each of the eight calls adds one verifier, so loading the full
	/// family adds eight entries to the list.
	/// </summary>
	public static void LoadFromCSV_l_FirstName_Vi(string csv)
	{
		l_FirstName_Vi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_FirstName_Vi.verifySecure);
	}
	
	/// <summary>
	/// Single-table loader for l_GachaRankAssure, with one verifier entry per call.
	/// </summary>
	public static void LoadFromCSV_l_GachaRankAssure(string csv)
	{
		l_GachaRankAssure.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GachaRankAssure.verifySecure);
	}
	
	/// <summary>
	/// GuideMessage family of eight variants. The unsuffixed l_Guide is loaded by the method after
	/// the last of them.
	/// </summary>
	public static void LoadFromCSV_l_GuideMessageCN(string csv)
	{
		l_GuideMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageEn(string csv)
	{
		l_GuideMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageJa(string csv)
	{
		l_GuideMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageKo(string csv)
	{
		l_GuideMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageTW(string csv)
	{
		l_GuideMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageTh(string csv)
	{
		l_GuideMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageUG(string csv)
	{
		l_GuideMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuideMessageVi(string csv)
	{
		l_GuideMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuideMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Guide is loaded separately from the GuideMessage variants. Neither side triggers the
	/// other.
	/// </summary>
	public static void LoadFromCSV_l_Guide(string csv)
	{
		l_Guide.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Guide.verifySecure);
	}
	
	/// <summary>
	/// GuildBuffMessage family of eight, followed by the unsuffixed l_GuildBuff loader.
	/// </summary>
	public static void LoadFromCSV_l_GuildBuffMessageCN(string csv)
	{
		l_GuildBuffMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageEn(string csv)
	{
		l_GuildBuffMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageJa(string csv)
	{
		l_GuildBuffMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageKo(string csv)
	{
		l_GuildBuffMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageTW(string csv)
	{
		l_GuildBuffMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageTh(string csv)
	{
		l_GuildBuffMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageUG(string csv)
	{
		l_GuildBuffMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildBuffMessageVi(string csv)
	{
		l_GuildBuffMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuffMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads l_GuildBuff only. The GuildBuffMessage variants above each need their own call.
	/// </summary>
	public static void LoadFromCSV_l_GuildBuff(string csv)
	{
		l_GuildBuff.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildBuff.verifySecure);
	}
	
	/// <summary>
	/// Starts a run of Guild tables through l_GuildWorld. Each is a separate type with its own
	/// loader and verifier, and none loads another.
	/// </summary>
	public static void LoadFromCSV_l_GuildDailyReward(string csv)
	{
		l_GuildDailyReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildDailyReward.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildFlag(string csv)
	{
		l_GuildFlag.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildFlag.verifySecure);
	}
	
	/// <summary>
	/// l_GuildMissionCoolTime and l_GuildMission, on the next loader, are distinct tables. Loading
	/// either one leaves the other untouched.
	/// </summary>
	public static void LoadFromCSV_l_GuildMissionCoolTime(string csv)
	{
		l_GuildMissionCoolTime.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildMissionCoolTime.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildMission(string csv)
	{
		l_GuildMission.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildMission.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildMode(string csv)
	{
		l_GuildMode.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildMode.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildMonster(string csv)
	{
		l_GuildMonster.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildMonster.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildStage(string csv)
	{
		l_GuildStage.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildStage.verifySecure);
	}
	
	/// <summary>
	/// The unsuffixed l_Guild is just another single-table loader here. Being named after the whole
	/// group does not make it load the Guild tables around it.
	/// </summary>
	public static void LoadFromCSV_l_Guild(string csv)
	{
		l_Guild.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Guild.verifySecure);
	}
	
	public static void LoadFromCSV_l_GuildWorld(string csv)
	{
		l_GuildWorld.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_GuildWorld.verifySecure);
	}
	
	/// <summary>
	/// Begins a run of unrelated single-table loaders, from l_InterfaceSound through l_ItemGroup.
	/// </summary>
	public static void LoadFromCSV_l_InterfaceSound(string csv)
	{
		l_InterfaceSound.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_InterfaceSound.verifySecure);
	}
	
	public static void LoadFromCSV_l_InvenFilter(string csv)
	{
		l_InvenFilter.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_InvenFilter.verifySecure);
	}
	
	/// <summary>
	/// If the csv text is empty or malformed, the outcome is whatever l_InvenTabSize.LoadFromCSV
	/// does with it. This wrapper adds no check and still registers the verifier whenever that call
	/// returns normally.
	/// </summary>
	public static void LoadFromCSV_l_InvenTabSize(string csv)
	{
		l_InvenTabSize.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_InvenTabSize.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemBook(string csv)
	{
		l_ItemBook.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemBook.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemClass(string csv)
	{
		l_ItemClass.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemClass.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemGroup(string csv)
	{
		l_ItemGroup.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemGroup.verifySecure);
	}
	
	/// <summary>
	/// ItemMessage family of eight variants. The unsuffixed l_Item comes right after.
	/// </summary>
	public static void LoadFromCSV_l_ItemMessageCN(string csv)
	{
		l_ItemMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageEn(string csv)
	{
		l_ItemMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageJa(string csv)
	{
		l_ItemMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageKo(string csv)
	{
		l_ItemMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageTW(string csv)
	{
		l_ItemMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageTh(string csv)
	{
		l_ItemMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageUG(string csv)
	{
		l_ItemMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ItemMessageVi(string csv)
	{
		l_ItemMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ItemMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Item is loaded separately from the ItemMessage variants and from l_ItemClass, l_ItemGroup
	/// and l_ItemBook. Each keeps its own verifier entry.
	/// </summary>
	public static void LoadFromCSV_l_Item(string csv)
	{
		l_Item.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Item.verifySecure);
	}
	
	/// <summary>
	/// LastName_ uses the same underscore suffixes as FirstName_, including _Kr, in the order CN,
	/// En, Ja, Kr, TW, Th, UG, Vi.
	/// </summary>
	public static void LoadFromCSV_l_LastName_CN(string csv)
	{
		l_LastName_CN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_CN.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_En(string csv)
	{
		l_LastName_En.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_En.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_Ja(string csv)
	{
		l_LastName_Ja.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_Ja.verifySecure);
	}
	
	/// <summary>
	/// Loads the _Kr variant of the last-name table. Its spelling matches FirstName_Kr, not the Ko
	/// used elsewhere.
	/// </summary>
	public static void LoadFromCSV_l_LastName_Kr(string csv)
	{
		l_LastName_Kr.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_Kr.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_TW(string csv)
	{
		l_LastName_TW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_TW.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_Th(string csv)
	{
		l_LastName_Th.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_Th.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_UG(string csv)
	{
		l_LastName_UG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_UG.verifySecure);
	}
	
	public static void LoadFromCSV_l_LastName_Vi(string csv)
	{
		l_LastName_Vi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LastName_Vi.verifySecure);
	}
	
	/// <summary>
	/// l_LeagueDivision and l_League, on the next loader, are two types with two verifiers. Loading
	/// one does not load the other.
	/// </summary>
	public static void LoadFromCSV_l_LeagueDivision(string csv)
	{
		l_LeagueDivision.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LeagueDivision.verifySecure);
	}
	
	public static void LoadFromCSV_l_League(string csv)
	{
		l_League.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_League.verifySecure);
	}
	
	/// <summary>
	/// Begins a short run of single-table loaders through l_Map. None of them has suffix variants.
	/// </summary>
	public static void LoadFromCSV_l_LoadingImgGroup(string csv)
	{
		l_LoadingImgGroup.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_LoadingImgGroup.verifySecure);
	}
	
	public static void LoadFromCSV_l_Manufacture(string csv)
	{
		l_Manufacture.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Manufacture.verifySecure);
	}
	
	/// <summary>
	/// l_MapEnvironment is separate from l_Map, which is loaded by the next method. The caller
	/// controls whether and in what order both run.
	/// </summary>
	public static void LoadFromCSV_l_MapEnvironment(string csv)
	{
		l_MapEnvironment.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MapEnvironment.verifySecure);
	}
	
	public static void LoadFromCSV_l_Map(string csv)
	{
		l_Map.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Map.verifySecure);
	}
	
	/// <summary>
	/// Modifier_ family: eight variants with underscore suffixes, the fourth being _Kr, matching
	/// the FirstName_ and LastName_ spelling.
	/// </summary>
	public static void LoadFromCSV_l_Modifier_CN(string csv)
	{
		l_Modifier_CN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_CN.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_En(string csv)
	{
		l_Modifier_En.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_En.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_Ja(string csv)
	{
		l_Modifier_Ja.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_Ja.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_Kr(string csv)
	{
		// Loads l_Modifier_Kr. Code that maps a message-family suffix of Ko onto this family has
		// to translate it to Kr.
		l_Modifier_Kr.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_Kr.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_TW(string csv)
	{
		l_Modifier_TW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_TW.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_Th(string csv)
	{
		l_Modifier_Th.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_Th.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_UG(string csv)
	{
		l_Modifier_UG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_UG.verifySecure);
	}
	
	public static void LoadFromCSV_l_Modifier_Vi(string csv)
	{
		l_Modifier_Vi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Modifier_Vi.verifySecure);
	}
	
	/// <summary>
	/// MonsterMessage family of eight variants, followed by the unsuffixed l_Monster loader.
	/// </summary>
	public static void LoadFromCSV_l_MonsterMessageCN(string csv)
	{
		l_MonsterMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageEn(string csv)
	{
		l_MonsterMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageJa(string csv)
	{
		l_MonsterMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageKo(string csv)
	{
		l_MonsterMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageTW(string csv)
	{
		l_MonsterMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageTh(string csv)
	{
		l_MonsterMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageUG(string csv)
	{
		l_MonsterMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_MonsterMessageVi(string csv)
	{
		l_MonsterMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_MonsterMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads l_Monster alone. Its verifier is added independently of the eight MonsterMessage
	/// entries.
	/// </summary>
	public static void LoadFromCSV_l_Monster(string csv)
	{
		l_Monster.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Monster.verifySecure);
	}
	
	/// <summary>
	/// Begins a run of single-table loaders from l_NationalFlag through l_Prohibited.
	/// </summary>
	public static void LoadFromCSV_l_NationalFlag(string csv)
	{
		l_NationalFlag.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_NationalFlag.verifySecure);
	}
	
	public static void LoadFromCSV_l_NationalRankReward(string csv)
	{
		l_NationalRankReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_NationalRankReward.verifySecure);
	}
	
	/// <summary>
	/// The four Product-prefixed tables that follow this one and l_Product are all separate types.
	/// Each needs its own call to be loaded and verified.
	/// </summary>
	public static void LoadFromCSV_l_ProductFreeGacha(string csv)
	{
		l_ProductFreeGacha.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ProductFreeGacha.verifySecure);
	}
	
	public static void LoadFromCSV_l_ProductGroup(string csv)
	{
		l_ProductGroup.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ProductGroup.verifySecure);
	}
	
	public static void LoadFromCSV_l_ProductPackage(string csv)
	{
		l_ProductPackage.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ProductPackage.verifySecure);
	}
	
	public static void LoadFromCSV_l_ProductStore(string csv)
	{
		l_ProductStore.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ProductStore.verifySecure);
	}
	
	/// <summary>
	/// The unsuffixed l_Product is loaded by itself. It does not load l_ProductGroup,
	/// l_ProductPackage, l_ProductStore or l_ProductFreeGacha.
	/// </summary>
	public static void LoadFromCSV_l_Product(string csv)
	{
		l_Product.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Product.verifySecure);
	}
	
	/// <summary>
	/// l_Prohibited goes through the same steps as every other table: the text is parsed by its
	/// LoadFromCSV, then its verifySecure joins the shared list.
	/// </summary>
	public static void LoadFromCSV_l_Prohibited(string csv)
	{
		l_Prohibited.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Prohibited.verifySecure);
	}
	
	/// <summary>
	/// PvpMission has seven loaders: CN, En, Ja, Ko, TW, the unsuffixed l_PvpMission, then Th. It
	/// has no UG or Vi variant, unlike most families in this class.
	/// </summary>
	public static void LoadFromCSV_l_PvpMissionCN(string csv)
	{
		l_PvpMissionCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_PvpMissionEn(string csv)
	{
		l_PvpMissionEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_PvpMissionJa(string csv)
	{
		l_PvpMissionJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_PvpMissionKo(string csv)
	{
		l_PvpMissionKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_PvpMissionTW(string csv)
	{
		l_PvpMissionTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionTW.verifySecure);
	}
	
	/// <summary>
	/// The unsuffixed l_PvpMission is a type of its own. It is loaded and registered here, between
	/// the TW and Th variants in source order.
	/// </summary>
	public static void LoadFromCSV_l_PvpMission(string csv)
	{
		l_PvpMission.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMission.verifySecure);
	}
	
	/// <summary>
	/// Th is the last PvpMission loader. The next method starts the Quest tables.
	/// </summary>
	public static void LoadFromCSV_l_PvpMissionTh(string csv)
	{
		l_PvpMissionTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_PvpMissionTh.verifySecure);
	}
	
	/// <summary>
	/// QuestCN is separated from the other Quest variants by the QuestDialog loaders that follow.
	/// It is still part of the same suffix set and must be called on its own.
	/// </summary>
	public static void LoadFromCSV_l_QuestCN(string csv)
	{
		l_QuestCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestCN.verifySecure);
	}
	
	/// <summary>
	/// QuestDialog has nine loaders: CN, En, Ja, Ko, TW, the unsuffixed l_QuestDialog, then Th, UG
	/// and Vi.
	/// </summary>
	public static void LoadFromCSV_l_QuestDialogCN(string csv)
	{
		l_QuestDialogCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogEn(string csv)
	{
		l_QuestDialogEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogJa(string csv)
	{
		l_QuestDialogJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogKo(string csv)
	{
		l_QuestDialogKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogTW(string csv)
	{
		l_QuestDialogTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogTW.verifySecure);
	}
	
	/// <summary>
	/// l_QuestDialog, with no suffix, is loaded and verified by this method alone. It is separate
	/// from both its suffixed variants and the l_Quest table.
	/// </summary>
	public static void LoadFromCSV_l_QuestDialog(string csv)
	{
		l_QuestDialog.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialog.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogTh(string csv)
	{
		l_QuestDialogTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogUG(string csv)
	{
		l_QuestDialogUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestDialogVi(string csv)
	{
		l_QuestDialogVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestDialogVi.verifySecure);
	}
	
	/// <summary>
	/// The Quest variants resume here after QuestDialog: En, Ja, Ko, TW, the unsuffixed l_Quest,
	/// Th, UG and Vi. Together with QuestCN above, that makes nine Quest loaders.
	/// </summary>
	public static void LoadFromCSV_l_QuestEn(string csv)
	{
		l_QuestEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestJa(string csv)
	{
		l_QuestJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestKo(string csv)
	{
		l_QuestKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestTW(string csv)
	{
		l_QuestTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestTW.verifySecure);
	}
	
	/// <summary>
	/// Loads the unsuffixed l_Quest. It does not load any QuestDialog table or any suffixed Quest
	/// variant.
	/// </summary>
	public static void LoadFromCSV_l_Quest(string csv)
	{
		l_Quest.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Quest.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestTh(string csv)
	{
		l_QuestTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestUG(string csv)
	{
		l_QuestUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_QuestVi(string csv)
	{
		l_QuestVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_QuestVi.verifySecure);
	}
	
	/// <summary>
	/// RaidMessage family of eight variants, followed by l_RaidSchedule and the unsuffixed l_Raid.
	/// </summary>
	public static void LoadFromCSV_l_RaidMessageCN(string csv)
	{
		l_RaidMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageEn(string csv)
	{
		l_RaidMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageJa(string csv)
	{
		l_RaidMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageKo(string csv)
	{
		l_RaidMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageTW(string csv)
	{
		l_RaidMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageTh(string csv)
	{
		l_RaidMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageUG(string csv)
	{
		l_RaidMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_RaidMessageVi(string csv)
	{
		l_RaidMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_RaidSchedule and l_Raid, on the next loader, are separate types. Each adds its own
	/// verifier when loaded.
	/// </summary>
	public static void LoadFromCSV_l_RaidSchedule(string csv)
	{
		l_RaidSchedule.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RaidSchedule.verifySecure);
	}
	
	public static void LoadFromCSV_l_Raid(string csv)
	{
		l_Raid.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Raid.verifySecure);
	}
	
	/// <summary>
	/// l_ReAttendanceMaster and l_ReAttendance mirror the Attendance and EventAttendance pairs
	/// above. Each type still needs its own call.
	/// </summary>
	public static void LoadFromCSV_l_ReAttendanceMaster(string csv)
	{
		l_ReAttendanceMaster.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ReAttendanceMaster.verifySecure);
	}
	
	public static void LoadFromCSV_l_ReAttendance(string csv)
	{
		l_ReAttendance.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ReAttendance.verifySecure);
	}
	
	/// <summary>
	/// Begins a run of single-table loaders through l_RivalRankingTime. Each follows the
	/// load-then-register pattern.
	/// </summary>
	public static void LoadFromCSV_l_ResponseSpeed(string csv)
	{
		l_ResponseSpeed.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ResponseSpeed.verifySecure);
	}
	
	public static void LoadFromCSV_l_RewardUI(string csv)
	{
		l_RewardUI.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RewardUI.verifySecure);
	}
	
	/// <summary>
	/// The three Rival-prefixed tables starting here are unrelated as far as this class goes. Each
	/// loader parses and registers only its own type.
	/// </summary>
	public static void LoadFromCSV_l_RivalGroupRange(string csv)
	{
		l_RivalGroupRange.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RivalGroupRange.verifySecure);
	}
	
	public static void LoadFromCSV_l_RivalRankingReward(string csv)
	{
		l_RivalRankingReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RivalRankingReward.verifySecure);
	}
	
	public static void LoadFromCSV_l_RivalRankingTime(string csv)
	{
		l_RivalRankingTime.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_RivalRankingTime.verifySecure);
	}
	
	/// <summary>
	/// SetItemMessage family of eight variants. The unsuffixed l_SetItem is loaded right after.
	/// </summary>
	public static void LoadFromCSV_l_SetItemMessageCN(string csv)
	{
		l_SetItemMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageEn(string csv)
	{
		l_SetItemMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageJa(string csv)
	{
		l_SetItemMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageKo(string csv)
	{
		l_SetItemMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageTW(string csv)
	{
		l_SetItemMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageTh(string csv)
	{
		l_SetItemMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageUG(string csv)
	{
		l_SetItemMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_SetItemMessageVi(string csv)
	{
		l_SetItemMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItemMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads l_SetItem only. Its verifier is separate from those of the eight message variants.
	/// </summary>
	public static void LoadFromCSV_l_SetItem(string csv)
	{
		l_SetItem.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SetItem.verifySecure);
	}
	
	/// <summary>
	/// ShopMessage family of eight variants in the usual CN-to-Vi order.
	/// </summary>
	public static void LoadFromCSV_l_ShopMessageCN(string csv)
	{
		l_ShopMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageEn(string csv)
	{
		l_ShopMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageJa(string csv)
	{
		l_ShopMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageKo(string csv)
	{
		l_ShopMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageTW(string csv)
	{
		l_ShopMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageTh(string csv)
	{
		l_ShopMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageUG(string csv)
	{
		l_ShopMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_ShopMessageVi(string csv)
	{
		l_ShopMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_ShopMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_SkillFunction is a standalone table. Loading it does not load l_Skill or any
	/// SkillTabMessage variant.
	/// </summary>
	public static void LoadFromCSV_l_SkillFunction(string csv)
	{
		l_SkillFunction.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillFunction.verifySecure);
	}
	
	/// <summary>
	/// SkillTabMessage family of eight variants, followed by l_Skill and l_SkilledArrowDamageInc,
	/// which are separate tables.
	/// </summary>
	public static void LoadFromCSV_l_SkillTabMessageCN(string csv)
	{
		l_SkillTabMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageEn(string csv)
	{
		l_SkillTabMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageJa(string csv)
	{
		l_SkillTabMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageKo(string csv)
	{
		l_SkillTabMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageTW(string csv)
	{
		l_SkillTabMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageTh(string csv)
	{
		l_SkillTabMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageUG(string csv)
	{
		l_SkillTabMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkillTabMessageVi(string csv)
	{
		l_SkillTabMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkillTabMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Skill is loaded alone. Calling this method registers only l_Skill.verifySecure.
	/// </summary>
	public static void LoadFromCSV_l_Skill(string csv)
	{
		l_Skill.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Skill.verifySecure);
	}
	
	public static void LoadFromCSV_l_SkilledArrowDamageInc(string csv)
	{
		l_SkilledArrowDamageInc.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SkilledArrowDamageInc.verifySecure);
	}
	
	/// <summary>
	/// The three SpecialOption tables starting here, Active, Condition and Effect, are separate
	/// types. Each has its own loader and verifier entry.
	/// </summary>
	public static void LoadFromCSV_l_SpecialOptionActive(string csv)
	{
		l_SpecialOptionActive.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionActive.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionCondition(string csv)
	{
		l_SpecialOptionCondition.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionCondition.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionEffect(string csv)
	{
		l_SpecialOptionEffect.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionEffect.verifySecure);
	}
	
	/// <summary>
	/// SpecialOptionMessage family of eight variants. The unsuffixed l_SpecialOption follows at the
	/// end of the group.
	/// </summary>
	public static void LoadFromCSV_l_SpecialOptionMessageCN(string csv)
	{
		l_SpecialOptionMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageEn(string csv)
	{
		l_SpecialOptionMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageJa(string csv)
	{
		l_SpecialOptionMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageKo(string csv)
	{
		l_SpecialOptionMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageTW(string csv)
	{
		l_SpecialOptionMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageTh(string csv)
	{
		l_SpecialOptionMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageUG(string csv)
	{
		l_SpecialOptionMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpecialOptionMessageVi(string csv)
	{
		l_SpecialOptionMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOptionMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads the unsuffixed l_SpecialOption. The Active, Condition and Effect tables and the
	/// message variants are not touched by this call.
	/// </summary>
	public static void LoadFromCSV_l_SpecialOption(string csv)
	{
		l_SpecialOption.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpecialOption.verifySecure);
	}
	
	/// <summary>
	/// SpeechMessage family of eight variants. It has no unsuffixed companion loader here, and
	/// l_TutorialSpeech further down is a different type.
	/// </summary>
	public static void LoadFromCSV_l_SpeechMessageCN(string csv)
	{
		l_SpeechMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageEn(string csv)
	{
		l_SpeechMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageJa(string csv)
	{
		l_SpeechMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageKo(string csv)
	{
		l_SpeechMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageTW(string csv)
	{
		l_SpeechMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageTh(string csv)
	{
		l_SpeechMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageUG(string csv)
	{
		l_SpeechMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_SpeechMessageVi(string csv)
	{
		l_SpeechMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SpeechMessageVi.verifySecure);
	}
	
	/// <summary>
	/// StageMessage family of eight variants, followed by the unsuffixed l_Stage.
	/// </summary>
	public static void LoadFromCSV_l_StageMessageCN(string csv)
	{
		l_StageMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageEn(string csv)
	{
		l_StageMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageJa(string csv)
	{
		l_StageMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageKo(string csv)
	{
		l_StageMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageTW(string csv)
	{
		l_StageMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageTh(string csv)
	{
		l_StageMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageUG(string csv)
	{
		l_StageMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_StageMessageVi(string csv)
	{
		l_StageMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StageMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Stage is loaded by itself. Its verifier is independent of the StageMessage entries.
	/// </summary>
	public static void LoadFromCSV_l_Stage(string csv)
	{
		l_Stage.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Stage.verifySecure);
	}
	
	/// <summary>
	/// l_StatOptionGroup is a separate table from l_StatOption and l_StatType. Each of the three is
	/// loaded by its own method.
	/// </summary>
	public static void LoadFromCSV_l_StatOptionGroup(string csv)
	{
		l_StatOptionGroup.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionGroup.verifySecure);
	}
	
	/// <summary>
	/// StatOptionMessage family of eight variants in the usual suffix order.
	/// </summary>
	public static void LoadFromCSV_l_StatOptionMessageCN(string csv)
	{
		l_StatOptionMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageEn(string csv)
	{
		l_StatOptionMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageJa(string csv)
	{
		l_StatOptionMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageKo(string csv)
	{
		l_StatOptionMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageTW(string csv)
	{
		l_StatOptionMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageTh(string csv)
	{
		l_StatOptionMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageUG(string csv)
	{
		l_StatOptionMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatOptionMessageVi(string csv)
	{
		l_StatOptionMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOptionMessageVi.verifySecure);
	}
	
	/// <summary>
	/// Loads l_StatOption alone. Neither l_StatOptionGroup nor the message variants are loaded by
	/// this call.
	/// </summary>
	public static void LoadFromCSV_l_StatOption(string csv)
	{
		l_StatOption.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatOption.verifySecure);
	}
	
	public static void LoadFromCSV_l_StatType(string csv)
	{
		l_StatType.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_StatType.verifySecure);
	}
	
	/// <summary>
	/// l_Steal is a single table with one loader and one verifier entry per call.
	/// </summary>
	public static void LoadFromCSV_l_Steal(string csv)
	{
		l_Steal.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Steal.verifySecure);
	}
	
	/// <summary>
	/// Begins the five Survival-prefixed tables, through l_SurvivalWeekLimit. They are independent
	/// loads that each add one verifier.
	/// </summary>
	public static void LoadFromCSV_l_SurvivalBattleResult(string csv)
	{
		l_SurvivalBattleResult.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SurvivalBattleResult.verifySecure);
	}
	
	public static void LoadFromCSV_l_SurvivalLimitId(string csv)
	{
		l_SurvivalLimitId.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SurvivalLimitId.verifySecure);
	}
	
	public static void LoadFromCSV_l_SurvivalReward(string csv)
	{
		l_SurvivalReward.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SurvivalReward.verifySecure);
	}
	
	/// <summary>
	/// If parsing fails here, the exception propagates and l_SurvivalTimedRentGearSet.verifySecure
	/// is not added. The other Survival tables are unaffected unless the caller stops its load
	/// sequence.
	/// </summary>
	public static void LoadFromCSV_l_SurvivalTimedRentGearSet(string csv)
	{
		l_SurvivalTimedRentGearSet.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SurvivalTimedRentGearSet.verifySecure);
	}
	
	public static void LoadFromCSV_l_SurvivalWeekLimit(string csv)
	{
		l_SurvivalWeekLimit.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SurvivalWeekLimit.verifySecure);
	}
	
	/// <summary>
	/// SystemMessage family of eight variants, followed by the unrelated l_SystemVariable.
	/// </summary>
	public static void LoadFromCSV_l_SystemMessageCN(string csv)
	{
		l_SystemMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageEn(string csv)
	{
		l_SystemMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageJa(string csv)
	{
		l_SystemMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageKo(string csv)
	{
		l_SystemMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageTW(string csv)
	{
		l_SystemMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageTh(string csv)
	{
		l_SystemMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageUG(string csv)
	{
		l_SystemMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_SystemMessageVi(string csv)
	{
		l_SystemMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_SystemVariable is a standalone table. It is loaded and registered without any message
	/// variant.
	/// </summary>
	public static void LoadFromCSV_l_SystemVariable(string csv)
	{
		l_SystemVariable.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_SystemVariable.verifySecure);
	}
	
	/// <summary>
	/// TabMessage family of eight variants, followed by l_Tab and l_TabView, which are separate
	/// types.
	/// </summary>
	public static void LoadFromCSV_l_TabMessageCN(string csv)
	{
		l_TabMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageEn(string csv)
	{
		l_TabMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageJa(string csv)
	{
		l_TabMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageKo(string csv)
	{
		l_TabMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageTW(string csv)
	{
		l_TabMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageTh(string csv)
	{
		l_TabMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageUG(string csv)
	{
		l_TabMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabMessageVi(string csv)
	{
		l_TabMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_Tab and l_TabView, on the next loader, are independent tables. Each call registers only
	/// its own type's verifier.
	/// </summary>
	public static void LoadFromCSV_l_Tab(string csv)
	{
		l_Tab.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Tab.verifySecure);
	}
	
	public static void LoadFromCSV_l_TabView(string csv)
	{
		l_TabView.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TabView.verifySecure);
	}
	
	/// <summary>
	/// l_TestDevice follows the same two steps as every other table and is not handled differently
	/// by this class.
	/// </summary>
	public static void LoadFromCSV_l_TestDevice(string csv)
	{
		l_TestDevice.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TestDevice.verifySecure);
	}
	
	/// <summary>
	/// TipMessage family of eight variants. This class has no unsuffixed Tip table loader.
	/// </summary>
	public static void LoadFromCSV_l_TipMessageCN(string csv)
	{
		l_TipMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageEn(string csv)
	{
		l_TipMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageJa(string csv)
	{
		l_TipMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageKo(string csv)
	{
		l_TipMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageTW(string csv)
	{
		l_TipMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageTh(string csv)
	{
		l_TipMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageUG(string csv)
	{
		l_TipMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_TipMessageVi(string csv)
	{
		l_TipMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TipMessageVi.verifySecure);
	}
	
	/// <summary>
	/// TutorialMessage family of eight variants, followed by the separate l_TutorialSpeech.
	/// </summary>
	public static void LoadFromCSV_l_TutorialMessageCN(string csv)
	{
		l_TutorialMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageEn(string csv)
	{
		l_TutorialMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageJa(string csv)
	{
		l_TutorialMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageKo(string csv)
	{
		l_TutorialMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageTW(string csv)
	{
		l_TutorialMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageTh(string csv)
	{
		l_TutorialMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageUG(string csv)
	{
		l_TutorialMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_TutorialMessageVi(string csv)
	{
		l_TutorialMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_TutorialSpeech is loaded on its own. It is distinct from the TutorialMessage variants and
	/// from the SpeechMessage family.
	/// </summary>
	public static void LoadFromCSV_l_TutorialSpeech(string csv)
	{
		l_TutorialSpeech.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_TutorialSpeech.verifySecure);
	}
	
	/// <summary>
	/// UiMessage family of eight variants. It is separate from the EventUiMessage and ExUiMessage
	/// families above.
	/// </summary>
	public static void LoadFromCSV_l_UiMessageCN(string csv)
	{
		l_UiMessageCN.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageCN.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageEn(string csv)
	{
		l_UiMessageEn.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageEn.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageJa(string csv)
	{
		l_UiMessageJa.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageJa.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageKo(string csv)
	{
		l_UiMessageKo.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageKo.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageTW(string csv)
	{
		l_UiMessageTW.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageTW.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageTh(string csv)
	{
		l_UiMessageTh.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageTh.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageUG(string csv)
	{
		l_UiMessageUG.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageUG.verifySecure);
	}
	
	public static void LoadFromCSV_l_UiMessageVi(string csv)
	{
		l_UiMessageVi.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_UiMessageVi.verifySecure);
	}
	
	/// <summary>
	/// l_VehiclePattern and l_Vehicle, on the next loader, are two types. Loading one does not load
	/// the other.
	/// </summary>
	public static void LoadFromCSV_l_VehiclePattern(string csv)
	{
		l_VehiclePattern.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_VehiclePattern.verifySecure);
	}
	
	public static void LoadFromCSV_l_Vehicle(string csv)
	{
		l_Vehicle.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Vehicle.verifySecure);
	}
	
	/// <summary>
	/// l_Weapon is a standalone table with one loader and one verifier entry per call.
	/// </summary>
	public static void LoadFromCSV_l_Weapon(string csv)
	{
		l_Weapon.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_Weapon.verifySecure);
	}
	
	/// <summary>
	/// Last loader in the class. Like every other loader, it parses first and then appends its
	/// verifier, so a caller that runs every loader ends with one TableVerifiers entry per
	/// successful call.
	/// </summary>
	public static void LoadFromCSV_l_WinStreakBroadcasting(string csv)
	{
		l_WinStreakBroadcasting.LoadFromCSV(csv);
		l_TableLoader.TableVerifiers.Add(l_WinStreakBroadcasting.verifySecure);
	}
} 
