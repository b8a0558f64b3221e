/*
 * Shows the finish word box when a dummy UI transform starts moving, and closes the box when the
 * transform returns to its starting position. Each frame compares the local position with the last
 * one. The first change moves the state from None to In and opens the box. A later change that
 * lands exactly on initialPos moves the state to Out, after which Update stops checking.
 */
using UnityEngine;

public class FinishWordUICaller : MonoBehaviour
{
	private enum WhereDummyUi
	{
		None,
		In,		// 들어오는 중
		Out,	// 나가는 중
	}

	WhereDummyUi whereDummyUi;
	public Transform DummyUiTr;

	Vector3 lastPos;
	Vector3 initialPos;

	bool bInitialize;

	// Use this for initialization
	void Start ()
	{
		whereDummyUi = WhereDummyUi.None;
		bInitialize = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (DummyUiTr == null)
			return;
		
		if (!bInitialize)
			InitialSetPos ();

		if (whereDummyUi == WhereDummyUi.Out) {
			return;
		}


		CheckDummyUIObjectMove ();
	}

	void InitialSetPos ()
	{
		Vector3 thisPos = DummyUiTr.localPosition;

		lastPos = thisPos;
		initialPos = thisPos;

		bInitialize = true;
	}
	BattleWordBox finishWordBox;
	void CheckDummyUIObjectMove ()
	{
		Vector3 thisPos = DummyUiTr.localPosition;

		if (lastPos == thisPos) {
			// NO 이동중
			return;
		}

		if (whereDummyUi == WhereDummyUi.None) {
			whereDummyUi = WhereDummyUi.In;
			finishWordBox = UIManager.BaseScene.ShowResourcePopUp (3) as BattleWordBox;
			finishWordBox.Active (BattleWordBox.WordType.FinishWord);
		} else if (thisPos == initialPos && whereDummyUi == WhereDummyUi.In) {
			whereDummyUi = WhereDummyUi.Out;
			finishWordBox.OnClose ();
		}

		lastPos = thisPos;
	}
}
