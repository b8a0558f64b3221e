/*
 * Watches a dummy UI transform and, the first time its local position differs from the one
 * captured in Start, starts the battle-ending cut scene exactly once.
 */
using UnityEngine;

public class BattleResultUICaller : MonoBehaviour
{
	public Transform DummyUiTr;

	private Vector3 initialPos;

	private bool isFlag = false;

	// Use this for initialization
	void Start ()
	{
		initialPos = DummyUiTr.localPosition;
	}

	// Update is called once per frame
	void Update ()
	{
		if (DummyUiTr == null)
			return;

		if (isFlag)
			return;

		Vector3 curPos = DummyUiTr.localPosition;

		if (initialPos != curPos)
		{
			isFlag = true;
			initialPos = curPos;

			Singleton<BattleEndCutSceneManager>.I.BattleEndingStart();
		}
	}
}
