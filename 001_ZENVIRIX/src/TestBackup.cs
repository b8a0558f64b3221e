/*
 * Indexes a list of battle players by playerId through one lazily created shared instance:
 * InitList fills two dictionaries together, one with each player's list position and one with the
 * player object. The lookups then return -1 or null for unknown ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestBackup
{
	private static TestBackup instance = null;
	public static TestBackup Instance
	{
		get
		{
			if( instance == null )
			{
				instance = new TestBackup();
			}

			return instance;
		}
	}

	public Dictionary<long, TestBackupData> backupDict = new Dictionary<long, TestBackupData>();
	public Dictionary<long, c_BattlePlayer> battlePlayerDict = new Dictionary<long, c_BattlePlayer>();

	public void InitList( List<c_BattlePlayer> battlePlayerList )
	{
		// Clearing both dictionaries first keeps them in step with the new list.
		backupDict.Clear();
		battlePlayerDict.Clear();

		for( int i = 0; i < battlePlayerList.Count; ++i )
		{
			TestBackupData instance = new TestBackupData();
			// The third player gets index 2, so GetIndex reports positions in the list given to
			// the latest InitList call.
			instance.playerListIndex = i;

			// Add throws on a duplicate playerId, leaving both dictionaries partly filled.
			backupDict.Add( battlePlayerList[i].playerId, instance );
			battlePlayerDict.Add( battlePlayerList[i].playerId, battlePlayerList[i] );
		}
	}

	public int GetIndex( long id )
	{
		TestBackupData data;
		if( backupDict.TryGetValue(id, out data) )
			return data.playerListIndex;

		return -1;
	}

	public int GetIndex2( long id )
	{
		if( backupDict.ContainsKey(id) )
			return backupDict[id].playerListIndex;

		return -1;
	}

	public c_BattlePlayer GetBattlePlayer( long id )
	{
		c_BattlePlayer data;
		if( battlePlayerDict.TryGetValue(id, out data) )
			return data;

		return null;
	}

	public c_BattlePlayer GetBattlePlayer2( long id )
	{
		if( battlePlayerDict.ContainsKey(id) )
			return battlePlayerDict[id];

		return null;
	}

	public bool GetBattlePlayer3( long id, out c_BattlePlayer data )
	{
		return battlePlayerDict.TryGetValue(id, out data);
	}
}
