/*
 * Wraps the quest RPCs behind a non-blocking loading view. GetQuests stores the fetched list in
 * Cache.Me.vQuestList. CheckOngoingQuest reuses GetQuests, then steps QuestHelper's state machine
 * using the last quest in that list and decides Cache.Me.isQuestEmpty. Callbacks are invoked
 * without a null check, so callers must pass one.
 */
using PELVEDEX.Hwal2.Net;
using Hwal2;
using System;
using System.Collections.Generic;

public static class QuestRpcHelper
{
	public static void QuestAction(int code, int count, Action<Exception> resultCallback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		// Action and compensate mark the UI dirty before sending; GetQuests does not.
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.QuestRpc.QuestAction(code, count, delegate(Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			resultCallback(e);
		});
	}

	public static void GetQuests(Action<Exception> resultCallback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.QuestRpc.GetQuests(delegate(List<vv_Quest> list, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			// The list is stored even when e is set.
			Cache.Me.vQuestList = list;
			resultCallback(e);
		});
	}

	public static void QuestCompensate(int questId, Action<Exception> resultCallback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.QuestRpc.QuestCompensate(questId, delegate(vt_Account account, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (e == null)
			{
				// The account is replaced only on success.
				Cache.Me.Account = account;
			}
			resultCallback(e);
		});
	}

	public static void CheckOngoingQuest(Action<Exception> callback)
	{
		// Flags are reset before the request. On error, RequestRpc stays true and isQuestEmpty
		// stays true.
		QuestHelper.RequestRpc = true;
		Cache.Me.isQuestEmpty = true;
		Cache.Me.newQuest = false;
		GetQuests(delegate(Exception e)
		{
			if (e != null)
			{
				callback(e);
			}
			else
			{
				QuestHelper.RequestRpc = false;
				QUEST_STATE currentQuestState = QuestHelper.GetCurrentQuestState();
				vv_Quest lastQuest = null;
				if (Cache.Me.vQuestList != null && Cache.Me.vQuestList.Count > 0)
				{
					// The last entry in the list is treated as the current quest.
					lastQuest = Cache.Me.vQuestList[Cache.Me.vQuestList.Count - 1];
					Cache.Me.isQuestEmpty = false;
					switch (currentQuestState)
					{
					case QUEST_STATE.START:
						break;
					case QUEST_STATE.LINK:
						// Reaching the goal is enough. For example, CurrentCount 5 with GoalCount
						// 5 moves to NOTICE even while Completed is false.
						if (lastQuest.Completed || lastQuest.CurrentCount >= lastQuest.GoalCount)
						{
							QuestHelper.SetCurrentQuestState(QUEST_STATE.NOTICE);
						}
						break;
					case QUEST_STATE.NOTICE:
					case QUEST_STATE.FINISH:
						// Completed and rewarded moves to END, not completed moves back to LINK,
						// and completed but unrewarded keeps the state.
						if (lastQuest.Completed && lastQuest.IsReward)
						{
							QuestHelper.SetCurrentQuestState(QUEST_STATE.END);
						}
						else if (!lastQuest.Completed)
						{
							QuestHelper.SetCurrentQuestState(QUEST_STATE.LINK);
						}
						break;
					case QUEST_STATE.END:
						// END resets to START unless the last quest is the final quest code and
						// has been rewarded.
						if (lastQuest.ActionCode != (int)QuestHelper.GetLastQuestCode() || !lastQuest.IsReward)
						{
							QuestHelper.SetCurrentQuestState(QUEST_STATE.START);
						}
						break;
					}
				}
				// If the ArenaBox tutorial check fails, quests are reported empty regardless of
				// the list.
				if (!Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.ArenaBox))
				{
					Cache.Me.isQuestEmpty = true;
				}
				// A rewarded final quest also counts as empty.
				if (lastQuest != null && lastQuest.ActionCode == (int)QuestHelper.GetLastQuestCode() && lastQuest.IsReward)
				{
					Cache.Me.isQuestEmpty = true;
				}
				callback(e);
			}
		});
	}
}
