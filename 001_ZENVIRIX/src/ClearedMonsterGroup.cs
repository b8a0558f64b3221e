/*
 * Holds objects for monsters of earlier stages and hides them all at Start and at cut scene end.
 * In a PvE stage of monster type 1, StartCutScene counts the earlier stages in the same chapter
 * with a lower monster type and turns on that many objects in array order. Matches beyond the
 * array length are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClearedMonsterGroup : MonoBehaviour
{
	public GameObject[] clearedMonsterObjects;

	private void Start()
	{
		DisableAll();
	}

	private void DisableAll()
	{
		foreach (GameObject monsterObject in clearedMonsterObjects)
		{
			if (monsterObject != null)
			{
				monsterObject.SetActive(value: false);
			}
		}
	}

	public void StartCutScene()
	{
		if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			return;
		}
		l_Stage curStage = Cache.Room.Stage;
		if (Cache.Room.Stage.StageMonsterType != 1)
		{
			return;
		}
		List<l_Stage> list = l_Stage.List.FindAll((l_Stage e) => e.ChapterId == curStage.ChapterId && e.Id < curStage.Id && e.StageMonsterType < curStage.StageMonsterType);
		for (int i = 0; i < list.Count; i++)
		{
			if (i < clearedMonsterObjects.Length)
			{
				clearedMonsterObjects[i].SetActive(value: true);
			}
		}
	}

	public void EndCutScene()
	{
		DisableAll();
	}
}
