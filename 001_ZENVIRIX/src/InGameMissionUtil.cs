/*
 * Drives the in-battle mission label from the cached room mission list and keeps that list in step
 * with the server. GetInGameMissionList fills Cache.Room.InGameMissionList, and the query and
 * update helpers read only that cache. The current mission is the local player's first incomplete
 * entry, and the next one is the second. SendMissionAction reports progress on the current mission
 * and writes the server's copy back into the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class InGameMissionUtil
{
    public static void ShowMissionInfoWithTween()
    { 
        UIInGameMission ui = BattleUIManager.BaseScene.InGameMissionUI;
    }

    public static void UpdateMissionInfo()
    {
		UIInGameMission ui = BattleUIManager.BaseScene.InGameMissionUI;
		ui.AllOffFirst();
		
		var uiCloneTargetList = new List<c_InGameMission>();
		
		int count = Cache.Room.InGameMissionList.Count;
		for (int i = 0; i < count; i++) {
			if (Cache.Room.InGameMissionList[i].Completed) {
				uiCloneTargetList.Add(Cache.Room.InGameMissionList[i]);
			}
		}
		
		// incomplete mission
		{
			c_InGameMission mission = TryGetCurrentMission();
			if(mission != null)
			{
				l_PvpMission model = l_PvpMission.FindByResId(mission.MissionId);
				// Description is used as a format string with {0} = CurrentCount and {1} =
				// RequireCount; a hypothetical "Hit {0}/{1}" with 3 and 10 reads "Hit 3/10". No
				// label is set when the local player has no incomplete mission.
				ui.Set(BattleSceneUI.Position.MissionCurrent, string.Format(model.Description, mission.CurrentCount, model.RequireCount), true);
			}
		}

    }

    public static void UpdateMissionCount(c_InGameMission mission)
    {
        // The mission's MissionId is expected to resolve in l_PvpMission, and the label uses the
        // same format as in UpdateMissionInfo.
        l_PvpMission model = l_PvpMission.FindByResId(mission.MissionId);
        
        UIInGameMission ui = BattleUIManager.BaseScene.InGameMissionUI;
        
        ui.Set(BattleSceneUI.Position.MissionCurrent, string.Format(model.Description, mission.CurrentCount, model.RequireCount), true);
    }

    public static void HideMission()
    {
        UIInGameMission ui = BattleUIManager.BaseScene.InGameMissionUI;
    }

    public static void ShowMissionCompleted(Action onHid)
    {
        UIInGameMission ui = BattleUIManager.BaseScene.InGameMissionUI;
    }

	/// <summary>
	/// Throwing variant of TryGetCurrentMission; SendMissionAction relies on it to fail before any
	/// RPC is sent when the local player has no incomplete mission.
	/// </summary>
	private static c_InGameMission GetCurrentMission()
	{
		c_InGameMission mission = TryGetCurrentMission();
		if (mission == null) {
			throw new Hwal2ClientException("Failed to Get Current Mission");
		}
		return mission;
	}

	private static c_InGameMission GetNextMission()
	{
		c_InGameMission mission = TryGetNextMission();
		return mission;
	}

	private static c_InGameMission TryGetCurrentMission()
	{
		return Cache.Room.InGameMissionList.FirstOrDefault(x => x.PlayerId == Cache.Room.MyPlayerId && x.Completed == false);
	}

	private static c_InGameMission TryGetNextMission()
	{
		// Returns the local player's second incomplete mission in list order, or null when there
		// are zero or one; with three open missions, it returns the one at index 1.
		var missions = Cache.Room.InGameMissionList.FindAll(x => x.PlayerId == Cache.Room.MyPlayerId && x.Completed == false);
		if (missions.Count <= 1) {
			return null;
		}
		return missions[1];
	}

	private static List<c_InGameMission> TryGetMissionAll()
	{
		return Cache.Room.InGameMissionList.FindAll(x => x.PlayerId == Cache.Room.MyPlayerId && x.Completed == false);
	}

	public static int GetCompletedMissionCount()
	{
		// Counts only the local player's completed missions, whereas GetCompltedMissions below
		// returns the completed missions of every player in the list.
		return Cache.Room.InGameMissionList.Count(x => x.PlayerId == Cache.Room.MyPlayerId && x.Completed == true);
	}

	public static List<c_InGameMission> GetCompltedMissions()
	{
		var ret = new List<c_InGameMission>();

		int count = Cache.Room.InGameMissionList.Count;
		for (int i = 0; i < count; i++) {
			if (Cache.Room.InGameMissionList[i].Completed) {
				ret.Add(Cache.Room.InGameMissionList[i]);
			}
		}
		return ret;
	}

	public static bool IsAllMissionCompleted()
	{
		// The variable actually counts the local player's incomplete missions, so the result is
		// true when none remain, including when the player has no missions at all.
		var completedCount = Cache.Room.InGameMissionList.Count(x => x.PlayerId == Cache.Room.MyPlayerId && x.Completed == false);
		return completedCount == 0;
	}

    //---------------------------Mission-----------------------------

    public static void GetInGameMissionList(Action<Exception> onCompleted)
    {
        // 서버에 내 유저의 미션 진행중인 목록을  요청 합니다.
        long accountId		= Cache.Me.Account.LastPlayerId;
        // The account's LastPlayerId is sent as the id. On success the cached list is replaced
        // wholesale and onCompleted receives null as its no-error signal. The barrier is built
        // from the same onCompleted.
        var barrier = new RpcExceptionBarrier<List<c_InGameMission>>(onCompleted);
        
        Singleton<Rpc>.I.InGameMissionRpc.GetMissions(accountId,
        	barrier.Wrap(missions => {
				// 캐시에 미션 목록을 설정, 성공 핸들러 호출
                Cache.Room.InGameMissionList = missions;
                onCompleted(null);
        	}));
    }

    public static void SendMissionAction(BattleMissionCode code, Action<c_InGameMission, Exception> onCompleted)
    {
        // Resolved before the RPC; it throws Hwal2ClientException when the local player has no
        // incomplete mission, so nothing is sent.
        var mission			= GetCurrentMission();
        long playerId		= Cache.Me.Account.LastPlayerId;
		var barrier = new RpcExceptionBarrier2<c_InGameMission>(onCompleted);
		int action = 1;
        Singleton<Rpc>.I.InGameMissionRpc.Action(playerId, mission.MissionId, code, action,
        	barrier.Wrap(resultMission => {
                // Finds the cached entry by the account's LastPlayerId and the missionId read
                // before the call, and puts the server's result in its place.
                Cache.Room.InGameMissionList.UpdateSurely(
                	resultMission, x => x.PlayerId == playerId && x.MissionId == mission.MissionId);
                // 캐시를 업데이트하고, 성공 핸들러 호출
                onCompleted(resultMission, null);
        	}));
    }
}
