/*
 * Lets a UI control toggle the DisplayFPS overlay and relabel its button. It also resolves the
 * local player's c_BattlePlayer from Cache.Room.BattlePlayerList by several routes: LINQ, List
 * helpers, TestBackup methods and dictionaries, and a stored list index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameTool : MonoBehaviour
{
	[SerializeField]
	Text m_showFpsLabel;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnShowFps(bool value)
	{
		UnitySingletonPersistent<DisplayFPS>.I.SetShow(value);

		if(value)
		{
			// The label names the action the next press performs, so turning the overlay on offers
			// Hide.
			m_showFpsLabel.text = "Hide FPS";
		}
		else
		{
			m_showFpsLabel.text = "Show FPS";
		}
	}

	public void GetMe()
	{
		// InitList receives the battle list before any of the TestBackup lookups below run.
		TestBackup.Instance.InitList(Cache.Room.BattlePlayerList);

		long playerId = Cache.Room.MyPlayerId;

		c_BattlePlayer player = Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == playerId);
		c_BattlePlayer player2 = List.FirstByID(Cache.Room.BattlePlayerList, x => x.playerId == playerId);
		c_BattlePlayer player3 = List.FirstByIndex(Cache.Room.BattlePlayerList, playerId);
		c_BattlePlayer player4 = List.FirstByIndex2(Cache.Room.BattlePlayerList, playerId);
		c_BattlePlayer player5 = TestBackup.Instance.GetBattlePlayer(playerId);
		c_BattlePlayer player6 = TestBackup.Instance.GetBattlePlayer2(playerId);
		c_BattlePlayer player7;
		TestBackup.Instance.battlePlayerDict.TryGetValue(playerId, out player7);
		c_BattlePlayer player8;
		TestBackup.Instance.GetBattlePlayer3(playerId, out player8);
		c_BattlePlayer player9;

		TestBackupData data;
		// player9 is only assigned when backupDict holds playerId, and its stored playerListIndex
		// is read against the current list.
		if(TestBackup.Instance.backupDict.TryGetValue(playerId, out data))
		{
			player9 = Cache.Room.BattlePlayerList[data.playerListIndex];
		}
	}
}
