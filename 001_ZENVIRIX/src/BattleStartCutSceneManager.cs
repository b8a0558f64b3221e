/*
 * Plays the opening cut scenes when a battle starts. PlayPveOpening, with a boss intro in DType
 * mode, and PlayPvpOpening, after the own player's cut scene, both lead into
 * PlayNext_EnemyOpening. PlayNext_EnemyOpening starts one cut scene per enemy and counts their
 * finishes. When the count reaches the enemy count, FinalizeBattleStartCutScene runs the stored
 * callback once, clears IsPlayingOpening, raises OnStopOpening and puts every combatant back into
 * battle idle. StartCutScene builds one cut scene from the player's creature data and fastens all
 * players to it, and StopCutScene tears down the last one built.
 */
using UnityEngine;

public class BattleStartCutSceneManager : Singleton<BattleStartCutSceneManager>
{
	/// <summary>
	/// Only the DType boss intro is built into this field, and its end callback destroys that
	/// intro.
	/// </summary>
	private CutSceneSystem curCutScene;

	public System.Action OnPlayOpening;

	public System.Action OnStopOpening;

	public bool IsPlayingOpening
	{
		get;
		private set;
	}

	private System.Action playAllOpeningEndCallback
	{
		get;
		set;
	}

	private System.Action playMapOpeningEndCallback
	{
		get;
		set;
	}

	private ClearedMonsterGroup clearedMonsterGroup
	{
		get;
		set;
	}

	/// <summary>
	/// Number of enemy cut scenes finished since PlayNext_EnemyOpening last reset it to zero.
	/// </summary>
	private int endCount
	{
		get;
		set;
	}

	/// <summary>
	/// Latest instance built by StartCutScene; each call overwrites it, so with several enemies
	/// StopCutScene only reaches the last one.
	/// </summary>
	private GameObject cutSceneInstance
	{
		get;
		set;
	}

	public void PlayPveOpening(System.Action playAllOpeningEndCallback)
	{
		// The scene object tagged ClearedMonsters, if present, shows its cleared-stage objects for
		// the opening and hides them again in FinalizeBattleStartCutScene.
		GameObject clearedMonstersObject = GameObject.FindGameObjectWithTag("ClearedMonsters");
		if (clearedMonstersObject != null)
		{
			clearedMonsterGroup = clearedMonstersObject.GetComponent<ClearedMonsterGroup>();
			if (clearedMonsterGroup != null)
			{
				clearedMonsterGroup.StartCutScene();
			}
		}
		this.playAllOpeningEndCallback = playAllOpeningEndCallback;
		IsPlayingOpening = true;
		if (OnPlayOpening != null)
		{
			OnPlayOpening();
		}
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.OnBattleStartCutSceneStart();
		UnitySingleton<BattleField>.Instance.SetCutScene(isCutScene: true);
		Singleton<BattleUIManager>.Instance.TurnOffUI();
		Singleton<BattleUIManager>.Instance.ActiveBattleUI(active: false);
		Singleton<PlayerManager>.Instance.RepPlayer.OnBattleStartCutSceneStart();
		UnitySingleton<GamePause>.Instance.DisablePauseButton();
		// A Unity object cast to bool is false when it is missing or destroyed; otherwise every
		// enemy is placed at the boss start point's position and rotation.
		if ((bool)UnitySingleton<MapEngine>.Instance.StartBossPoint)
		{
			TheBasePlayer[] enemies = Singleton<PlayerManager>.Instance.GetEnemyList().ToArray();
			foreach (TheBasePlayer theBasePlayer in enemies)
			{
				theBasePlayer.Transform.position = UnitySingleton<MapEngine>.Instance.StartBossPoint.position;
				theBasePlayer.Transform.rotation = UnitySingleton<MapEngine>.Instance.StartBossPoint.rotation;
			}
		}
		// DType battles first play a boss intro from the character asset bundle. It is put under
		// MoveField and keeps its local pose.
		if (Cache.Status.CurrentBattleMode == BattleMode.DType)
		{
			GameObject cutSceneObject = GameObjectAllocator.Allocate("PvE_Boss_BattleStart", "character.assetbundle");
			curCutScene = cutSceneObject.GetComponent<CutSceneSystem>();
			curCutScene.transform.SetParent(UnitySingleton<MoveField>.Instance.transform, worldPositionStays: false);
			int allyIndex = 0;
			// Allies are attached to the slots that count up from Ally1 (20), in list order: the
			// first ally goes to 20, the second to 21.
			foreach (TheHumanAlly allyData in Singleton<PlayerManager>.Instance.GetAllyList())
			{
				curCutScene.Attach(allyData.Transform, CutSceneDummyType.Ally1 + allyIndex);
				allyData.Creature.TriggerBossStart();
				Singleton<ModelManager>.Instance.FindSkeletalModelBy(allyData.theCharacter.GetRiderInstance().gameObject).SetBattleAnimation();
				allyIndex++;
			}
			// The own character is shown, set to battle animation and attached to the Me slot
			// after the allies.
			Singleton<ModelManager>.Instance.MyCharacter.SetBattleAnimation();
			Singleton<PlayerManager>.Instance.MyPlayerCharacter.SetActive(is_active: true);
			Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.TriggerBossStart();
			curCutScene.Attach(Singleton<PlayerManager>.Instance.MyPlayerCharacter.Transform, CutSceneDummyType.Me);
			TheHumanAlly[] allies = Singleton<PlayerManager>.Instance.GetAllyList().ToArray();
			foreach (TheHumanAlly theHumanAlly in allies)
			{
				theHumanAlly.OnBattleStartCutSceneStart();
			}
			Singleton<PlayerManager>.Instance.MyPlayerCharacter.OnBattleStartCutSceneStart();
			// When the intro ends, it is destroyed if still alive and the field is cleared before
			// the enemy openings start.
			curCutScene.PlayAnimation(delegate
			{
				if ((bool)curCutScene)
				{
					GameObjectAllocator.Destroy(curCutScene.gameObject);
					curCutScene = null;
				}
				PlayNext_EnemyOpening();
			});
		}
		else
		{
			PlayNext_EnemyOpening();
		}
	}

	public void PlayPvpMapOpening(System.Action playMapOpeningEndCallback)
	{
		this.playMapOpeningEndCallback = playMapOpeningEndCallback;
		IsPlayingOpening = true;
		if (OnPlayOpening != null)
		{
			OnPlayOpening();
		}
		Singleton<BattleUIManager>.Instance.TurnOffUI();
		Singleton<BattleUIManager>.Instance.ActiveBattleUI(active: false);
	}

	public void PlayPvpOpening(System.Action playAllOpeningEndCallback)
	{
		this.playAllOpeningEndCallback = playAllOpeningEndCallback;
		// The time scale is reset to normal speed before the player's cut scene plays.
		Time.timeScale = 1f;
		TheHumanLocal myPlayerCharacter = Singleton<PlayerManager>.Instance.MyPlayerCharacter;
		myPlayerCharacter.SetActive(is_active: true);
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.OnBattleStartCutSceneStart();
		myPlayerCharacter.OnBattleStartCutSceneStart();
		StartCutScene(myPlayerCharacter, CutSceneAniTrigger.Start, delegate
		{
			if ((bool)curCutScene)
			{
				curCutScene = null;
			}
			PlayNext_EnemyOpening();
		});
	}

	private void PlayNext_EnemyOpening()
	{
		// With false, the map's CutSceneDisable objects are turned on and its CutSceneEnable
		// objects off.
		SetActiveStateCutSceneObject(active: false);
		UnitySingleton<MainCamera>.Instance.gameObject.SetActive(value: true);
		Singleton<PlayerManager>.Instance.RepPlayer.SetActive(is_active: true);
		Singleton<PlayerManager>.Instance.MyPlayerCharacter.SetActive(is_active: false);
		// Finalization is reached only through OnEndEnemyCutScene, which fires once for each enemy
		// started here.
		TheBasePlayer[] enemies = Singleton<PlayerManager>.Instance.GetEnemyList().ToArray();
		endCount = 0;
		foreach (TheBasePlayer theBasePlayer in enemies)
		{
			theBasePlayer.OnBattleStartCutSceneStart();
			StartCutScene(theBasePlayer, CutSceneAniTrigger.Start, OnEndEnemyCutScene);
		}
		UnitySingleton<BattleField>.Instance.UpdatePlayerPositionBySlotIndex();
	}

	private void OnEndEnemyCutScene()
	{
		// Compares against the enemy list's count when each callback arrives; with three enemies,
		// the third finish runs finalization.
		endCount++;
		if (endCount >= Singleton<PlayerManager>.Instance.GetEnemyList().Count)
		{
			FinalizeBattleStartCutScene();
		}
	}

	private void FinalizeBattleStartCutScene()
	{
		if (clearedMonsterGroup != null)
		{
			clearedMonsterGroup.EndCutScene();
		}
		// The callback is cleared after its call, so a later finalize does not run it again.
		if (playAllOpeningEndCallback != null)
		{
			playAllOpeningEndCallback();
			playAllOpeningEndCallback = null;
		}
		IsPlayingOpening = false;
		if (OnStopOpening != null)
		{
			OnStopOpening();
		}
		UnitySingleton<BattleField>.Instance.SetCutScene(isCutScene: false);
		TheBasePlayer[] enemies = Singleton<PlayerManager>.Instance.GetEnemyList().ToArray();
		foreach (TheBasePlayer theBasePlayer in enemies)
		{
			theBasePlayer.OnBattleStartCutSceneEnd();
			theBasePlayer.Creature.TriggerBattleIdle();
		}
		TheHumanAlly[] allies = Singleton<PlayerManager>.Instance.GetAllyList().ToArray();
		foreach (TheHumanAlly theHumanAlly in allies)
		{
			theHumanAlly.OnBattleStartCutSceneEnd();
			theHumanAlly.Creature.TriggerBattleIdle();
		}
		if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
		{
			Singleton<PlayerManager>.I.MyPlayerCharacter.OnBattleStartCutSceneEnd();
		}
		Singleton<PlayerManager>.Instance.RepPlayer.OnBattleStartCutSceneEnd();
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.OnBattleStartCutSceneEnd();
		UnitySingleton<MapEngine>.Instance.ActivateAllCamera(isAct: true);
		if (Singleton<BattleTutorial>.Instance.TutorialStart)
		{
			Singleton<BattleTutorial>.Instance.CreateTutorialPanel(BattleUIManager.BaseScene.HUD);
		}
	}

	protected void StartCutScene(TheBasePlayer player, CutSceneAniTrigger trigger, System.Action onEndCutSceneCallback)
	{
		// Human enemies skip their start cut scene and call back at once, within
		// PlayNext_EnemyOpening's loop. With two such enemies, finalization runs before
		// UpdatePlayerPositionBySlotIndex.
		if (player is TheHumanEnemy && trigger == CutSceneAniTrigger.Start)
		{
			onEndCutSceneCallback();
			return;
		}
		CutSceneData cutScene = player.Creature.GetCutScene(trigger);
		// Without cut scene data or a prefab the callback fires straight away, so the enemy count
		// still adds up.
		if (cutScene == null || cutScene.prefab == null)
		{
			onEndCutSceneCallback();
			return;
		}
		GameObject cutScenePrefab = cutScene.prefab.gameObject;
		// The creature's local rotation is reset before the instance is built, so the cut scene
		// starts from its unrotated pose.
		player.Creature.transform.localRotation = Quaternion.identity;
		cutSceneInstance = Object.Instantiate(cutScenePrefab);
		cutSceneInstance.SetActive(value: true);
		CutSceneSystem css = cutSceneInstance.GetComponent<CutSceneSystem>();
		css.SetCutSceneAni();
		if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
		{
			css.Attach(Singleton<PlayerManager>.I.MyPlayerCharacter.Transform, CutSceneDummyType.Me);
		}
		System.Collections.Generic.List<TheHumanAlly> allies = Singleton<PlayerManager>.I.GetAllyList();
		for (int i = 0; i < allies.Count; i++)
		{
			css.Attach(allies[i].Transform, CutSceneDummyType.Ally1 + i);
		}
		System.Collections.Generic.List<TheBasePlayer> enemies = Singleton<PlayerManager>.I.GetEnemyList();
		// Allies take slots counting up from Ally1 by list index, and every enemy is attached to
		// the single Enemy slot.
		for (int j = 0; j < enemies.Count; j++)
		{
			css.Attach(enemies[j].Transform, CutSceneDummyType.Enemy);
		}
		// The trigger picks the map attach point: Start, WinPve, the eight Win_Pvp variants and
		// Victory_Pvp each map to their own point, and any other trigger uses None.
		MapEngineAttach attachType = MapEngineAttach.None;
		if (trigger == CutSceneAniTrigger.Start)
		{
			attachType = MapEngineAttach.StartCutScenePoint;
		}
		else if (trigger == CutSceneAniTrigger.WinPve)
		{
			attachType = MapEngineAttach.Win_CutScenePointPve;
		}
		else if (trigger == CutSceneAniTrigger.Win_Pvp_1 || trigger == CutSceneAniTrigger.Win_Pvp_2 || trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_BODY || trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_HEAD || trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_MOUNT || trigger == CutSceneAniTrigger.Win_Pvp_3_A || trigger == CutSceneAniTrigger.Win_Pvp_3_B || trigger == CutSceneAniTrigger.Win_Pvp_3_C)
		{
			attachType = MapEngineAttach.PVP_Win;
		}
		else if (trigger == CutSceneAniTrigger.Victory_Pvp)
		{
			attachType = MapEngineAttach.PVP_Victory;
		}
		css.PlayAnimation(delegate
		{
			// An instance marked IsEndNotDeactive stays referenced after it ends, so StopCutScene
			// can still call End and EndDestroy on it.
			if (!css.IsEndNotDeactive)
			{
				cutSceneInstance = null;
			}
			onEndCutSceneCallback();
		}, true, attachType, player.Creature.SizeType);
	}

	public void StopCutScene()
	{
		if ((bool)cutSceneInstance)
		{
			CutSceneSystem cutScene = cutSceneInstance.GetComponent<CutSceneSystem>();
			// IsEndNotDeactive instances get EndDestroy in addition to End; either way the
			// GameObject is destroyed and the reference cleared.
			if (cutScene.IsEndNotDeactive)
			{
				cutScene.End();
				cutScene.EndDestroy();
			}
			else
			{
				cutScene.End();
			}
			Object.Destroy(cutSceneInstance);
			cutSceneInstance = null;
		}
	}

	/// <summary>
	/// CutSceneDisable objects take the opposite of active, and CutSceneEnable objects take active
	/// itself, skipping null entries.
	/// </summary>
	private static void SetActiveStateCutSceneObject(bool active)
	{
		if (UnitySingleton<MapEngine>.Instance.CutSceneDisable != null)
		{
			Transform[] cutSceneDisable = UnitySingleton<MapEngine>.Instance.CutSceneDisable;
			foreach (Transform disableTransform in cutSceneDisable)
			{
				disableTransform.gameObject.SetActive(!active);
			}
		}
		if (UnitySingleton<MapEngine>.Instance.CutSceneEnable == null)
		{
			return;
		}
		Transform[] cutSceneEnable = UnitySingleton<MapEngine>.Instance.CutSceneEnable;
		foreach (Transform enableTransform in cutSceneEnable)
		{
			if (enableTransform != null)
			{
				enableTransform.gameObject.SetActive(active);
			}
		}
	}
}
