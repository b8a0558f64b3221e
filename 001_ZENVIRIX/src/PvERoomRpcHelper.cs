/*
 * Static wrappers around the PvE room RPCs. Each one shows a non-blocking loading view, sends the
 * asynchronous request, hides the view in the completion delegate on both success and error, and
 * then forwards the result and exception to the callback if one is given. Create and Join first
 * write the match type, battle mode and mode id into the shared Cache, where code that runs later
 * reads them.
 */
using Hwal2;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PvERoomRpcHelper
{
	public static void PvEMatchCreate(MatchType matchType, int stageID, SummonerGroup group, List<int> buffList, List<int> useList, Action<MatchRoomInfo, Exception> callback)
	{
		Cache.Room.MyMatchType = matchType;
		BattleMode battleMode;
		// Raid boss creation skips the stage lookup, forces battle mode DType and resets
		// PVEDataHelper.BattleId to 0.
		if (matchType == MatchType.PvERaidBoss)
		{
			Cache.Status.CurrentBattleMode = BattleMode.DType;
			PVEDataHelp.PVEDataHelper.BattleId = 0L;
		}
		else
		{
			// This is a linear search of the whole stage table by id.
			l_Stage stage = l_Stage.List.FirstOrDefault((l_Stage x) => x.Id == stageID);
			if (stage == null)
			{
				// An unknown stage id returns without sending the request or invoking callback,
				// and MyMatchType has already been overwritten by then.
				return;
			}
			// The stage's StageMonsterType number is cast to ModeMonsterType and mapped to the
			// battle mode.
			battleMode = ModeMonsterTypeHelper.ToBattleMode((ModeMonsterType)stage.StageMonsterType);
			Cache.Status.CurrentBattleMode = battleMode;
		}
		// Both branches store stageID as modeId.
		Cache.Status.modeId = stageID;
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchCreate(matchType, stageID, group, buffList, useList, delegate(MatchRoomInfo r, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	public static void PvEMatchJoin(long matchRoomID, int modeId, Action<MatchRoomInfo, Exception> callback)
	{
		// Joining always assumes a raid boss room, whatever room id is given.
		Cache.Room.MyMatchType = MatchType.PvERaidBoss;
		Cache.Status.CurrentBattleMode = BattleMode.DType;
		Cache.Status.modeId = modeId;
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchJoin(matchRoomID, modeId, delegate(MatchRoomInfo r, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	public static void PvEMatchQuit(Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchQuit(delegate(Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void PvEMatchReady(Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchReady(delegate(Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void PvEMatchReadyCancel(Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchReadyCancel(delegate(Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void PvEMatchRoomList(int raidId, Action<List<PvERoomInfo>, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		// The room list and exception are passed through unchanged and nothing is cached.
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchRoomList(raidId, delegate(List<PvERoomInfo> r, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	public static void PvEMatchStart(Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.PvERoomRpc.PvEMatchStart(delegate(Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}
}
