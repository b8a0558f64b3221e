/*
 * Serializable holder for login identity, battle mode, map and stage choices, and the boss-room
 * user list. InitTimer stamps BattleStartTime with the time-scale-independent clock.
 */
using System.Collections.Generic;
using UnityEngine;

//Static data, do not Static
[System.Serializable]
public class c_Status
{
	public string Ppid;
	public BattleMode CurrentBattleMode;
	public int WorldMapId = 1;
	public int StageIdToGo = 1;
	public int modeId;

	public int pvpMapId = 0;
	public int environmentId = 0;

	public long AcctIdx;
	public long userID;
	public string token;
	public string country;

	//mail, quest  
	//inven
	//switch
	public bool DirectInventoryEnter;

	public bool IsCreatePlayer;
	public bool IsWorldMapDirectMove;

	public List<MatchUserInfo> ListBossRoommUserInfo = new List<MatchUserInfo>();

	//PVP
	public SummonerGroup RecruitType = SummonerGroup.Random;


	//PVP&COOP
	public float BattleStartTime;

	public c_Status()
	{ }

	/// <summary>
	/// Time.unscaledTime ignores Time.timeScale, so elapsed battle time stays correct while the
	/// game is paused or slowed.
	/// </summary>
	public void InitTimer()
	{
		BattleStartTime = Time.unscaledTime;
	}
}
