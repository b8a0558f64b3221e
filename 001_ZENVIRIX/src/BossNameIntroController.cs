/*
 * Watches a dummy UI transform and, the first time its local position changes, shows a boss-name
 * word box for one second while freezing the cut scene and the boss monster. Update records the
 * starting position once. After that, CheckDummyUIObjectMove compares each frame's position with
 * the last one. The first change sets the state to In, which stops all further checks and starts
 * PlayStillCut. PlayStillCut takes the boss name from the raid table in raid-boss matches and from
 * the stage otherwise. It pauses the CutSceneSystem on this object, waits, then closes the box and
 * resumes both.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class BossNameIntroController : MonoBehaviour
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

		cameraCutSceneAnim = GetComponent<Animation> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (DummyUiTr == null)
			return;

		// Once the state is In, the intro has fired, and nothing here moves the state on, so the
		// intro plays at most once per component.
		if (whereDummyUi == WhereDummyUi.In) {
			return;
		}

		if (!bInitialize)
			InitialSetPos ();

		CheckDummyUIObjectMove ();
	}

	void InitialSetPos ()
	{
		Vector3 thisPos = DummyUiTr.localPosition;

		lastPos = thisPos;
		initialPos = thisPos;

		bInitialize = true;
	}

	BattleWordBox BossWordBox;

	void CheckDummyUIObjectMove ()
	{
		Vector3 thisPos = DummyUiTr.localPosition;

		if (lastPos == thisPos) {
			// NO 이동중
			return;
		}

		if (whereDummyUi == WhereDummyUi.None) {
			whereDummyUi = WhereDummyUi.In;
			StartCoroutine (PlayStillCut ());
		}

		lastPos = thisPos;
	}

	Animation cameraCutSceneAnim;

	IEnumerator PlayStillCut ()
	{
		// Throws when no TheMonsterD or TheMonsterC enemy exists, which ends the coroutine before
		// any UI is shown.
		var themonster = Singleton<PlayerManager>.Instance.GetEnemyList ().Find(x => x is TheMonsterD || x is TheMonsterC);

		if (themonster == null) {
			throw new Hwal2ClientException("Monster not found", null);
		}
		var player = Cache.Room.BattlePlayerList.FirstOrDefault (x => x.playerId == themonster.PLAYERID);

		string bossName = "";

		if (Cache.Room.MyMatchType == MatchType.PvERaidBoss) {
			var raid = l_Raid.List.Find (x => x.Id == Cache.Status.modeId);
			bossName =LocalSwitch.GetLocalMonsterName (raid.MonsterId).Name;
		} else {
			bossName = LocalSwitch.GetLocalMonsterName (Cache.Room.Stage.MonsterId).Name;
		}

		BossWordBox = UIManager.BaseScene.ShowResourcePopUp (3) as BattleWordBox;
		BossWordBox.SetText (BattleWordBox.WordType.BossName, bossName);
		BossWordBox.Active (BattleWordBox.WordType.BossName);

		// Pause and Resume below need a CutSceneSystem on this same GameObject.
		var cutScene = gameObject.GetComponent<CutSceneSystem>();
		cutScene.Pause ();

		themonster.Creature.PauseAllAnimation ();
		FmodBattleUISoundPlayer.PlayCutsceneNameSound ();

		// The cut scene animations, particles and monster animations stay frozen for one second of
		// scaled time.
		yield return new WaitForSeconds (1f);

		BossWordBox.OnClose ();

		cutScene.Resume ();
		themonster.Creature.ResumeAllAnimation ();
	}
}
