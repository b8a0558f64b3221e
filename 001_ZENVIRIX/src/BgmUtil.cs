/*
 * Static helpers that drive background music and ambient sound through BGMPlayer for each screen
 * and battle stage. Music for a match comes from a map entry chosen by the room's match type,
 * whose audio item and environment audio are started together. Lobby and title helpers start a
 * fixed track name, then start or stop ambient sound and select a transition. The battle-stage
 * helpers read Cache.Room's battle mode and win flag and only switch the transition; they do not
 * start a track themselves.
 */
using UnityEngine;

public static class BgmUtil
{
	public static void SetBGMMode()
	{
		l_Map map = null;
		// Match types not listed here leave map null, as does a lookup that finds no entry, and
		// then the method returns without starting anything.
		switch (Cache.Room.MyMatchType)
		{
		case MatchType.PvE:
			map = l_Map.List.Find((l_Map x) => x.Id == Cache.Room.Stage.StageMapId);
			break;
		case MatchType.PvERaidBoss:
		{
			// Raid mode takes two lookups: the raid by Cache.Status.modeId, then the map by that
			// raid's RaidMapId. If there is no raid, map stays null.
			l_Raid raid = l_Raid.List.Find((l_Raid x) => x.Id == Cache.Status.modeId);
			if (raid != null)
			{
				map = l_Map.List.Find((l_Map x) => x.Id == raid.RaidMapId);
			}
			break;
		}
		// League and Survival share one path and both use the PvP map id stored in Cache.Status.
		case MatchType.PvPLeague:
		case MatchType.Survival:
			map = l_Map.List.Find((l_Map x) => x.Id == Cache.Status.pvpMapId);
			break;
		}
		if (map == null)
		{
			return;
		}
		// The track and the ambient sound both come from the same map entry.
		BGMPlayer.StartBGM(map.AudioItemId);
		BGMPlayer.StartAmSound(map.EnvironmentAudio);
	}

	public static void ApplyPlayerState()
	{
		BGMPlayer.ApplyBGMState();
	}

	public static void PlayArenaBgm()
	{
		BGMPlayer.StartBGM("PVP");
		BGMPlayer.StartAmSound("AMB_Colosseum");
	}

	public static void PlayTitleBgm()
	{
		BGMPlayer.StartBGM("Title");
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.TITLE);
	}

	public static void PlayCharacterSelectBgm()
	{
		BGMPlayer.StartBGM("Title");
		BGMPlayer.StartAmSound("AMB_Title");
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.TITLE_SELECT);
	}

	public static void PlayArenaMatchingBgm()
	{
		// The lobby sub-screens (matching, sub, shop, PvE, raid) all use the "Lobby" track with
		// ambience stopped and differ only in the transition they set.
		BGMPlayer.StartBGM("Lobby");
		BGMPlayer.StopAmSound();
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY_MATCHING);
	}

	public static void PlayLobbySubBgm()
	{
		BGMPlayer.StartBGM("Lobby");
		BGMPlayer.StopAmSound();
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY_SUB);
	}

	public static void PlayShopBgm()
	{
		BGMPlayer.StartBGM("Lobby");
		BGMPlayer.StopAmSound();
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY_SHOP);
	}

	public static void PlayPveBgm()
	{
		BGMPlayer.StartBGM("Lobby");
		BGMPlayer.StopAmSound();
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY_PVE);
	}

	public static void PlayRaidBgm()
	{
		BGMPlayer.StartBGM("Lobby");
		BGMPlayer.StopAmSound();
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY_RAID);
	}

	public static void PlayLobbyBgm()
	{
		BGMPlayer.StartBGM("Lobby");
		// The main lobby is the only lobby helper that starts ambient sound ("AMB_Lobby") instead
		// of stopping it.
		BGMPlayer.StartAmSound("AMB_Lobby");
		BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY);
	}

	public static void PlayBattleIntroCutsceneBgm()
	{
		if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.TITLE);
		}
		else
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.TITLE);
		}
	}

	public static void PlayBattleNormalBgm()
	{
		if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_NORMAL);
		}
		else
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_NORMAL);
		}
	}

	public static void PlayBattleEndCutsceneBgm()
	{
		if (Cache.Room.isWin)
		{
			if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
			{
				BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_WIN_CUT);
			}
			else
			{
				BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_WIN_CUT);
			}
		}
		else if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_LOSE_CUT);
		}
		else
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_LOSE_CUT);
		}
	}

	public static void PlayBattleResultBgm()
	{
		if (Cache.Room.isWin)
		{
			if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
			{
				BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_WIN_RESULT);
			}
			else
			{
				BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_WIN_RESULT);
			}
		}
		else if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_LOSE_RESULT);
		}
		else
		{
			BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.PVE_LOSE_RESULT);
		}
		// Ambient sound is stopped after the win or lose result transition has been chosen.
		BGMPlayer.StopAmSound();
	}

	public static void PlayBattlePhaseBgm(int phaseInd)
	{
		// The phase-change state sound plays only when the battle mode is neither PvP nor
		// Survival; phaseInd is not read.
		if (Cache.Room.BattleMode != BattleMode.PvP && Cache.Room.BattleMode != BattleMode.Survival)
		{
			FmodAudioController.Instance.PlayBattleStateSound(FmodStateSoundPlayer.STATE.State_Phase_Change, Vector3.zero, 0f);
		}
	}
}
