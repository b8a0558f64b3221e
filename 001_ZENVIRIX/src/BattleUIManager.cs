using System;
using System.Collections;
using System.Collections.Generic;
using Hwal2.Replay;
using UnityEngine;

/// <summary>
/// Battle side of the UI. It builds the battle scene's UI, registers the players with it, turns
/// the HUD, the arrow loader and the player's controls on and off through the phases of a battle,
/// forwards the bow's pull and the crossbow's shot to the aim reticle, and runs the give-up and
/// revival popups of a raid. The battle controller listens to the bow, crossbow and item slot
/// triggers here; ReMatch survives the battle so the ready screens can start the next match.
/// </summary>
public class BattleUIManager : Singleton<BattleUIManager>
{
	private const string BATTLE_UI_PREFABS_PATH = "Prefab/Battle/";

	public Action OnPullBowTrigger;
	public Action OnReleaseBowTrigger;
	/// <summary>Fires the crossbow; the argument says whether the shot is recorded for replays. False rejects the shot.</summary>
	public Func<bool, bool> OnTouchCrossbowTrigger;
	public Action<int> OnTouchItemSlot;
	/// <summary>Makes the bow loader let go of the arrow at once.</summary>
	public Action UnstableShot;

	/// <summary>A rematch was asked for from the battle's result screen.</summary>
	public bool ReMatch { get; set; }

	/// <summary>The skill slots ignore touches.</summary>
	public bool LockSkillSlot { get; set; }

	/// <summary>The arrow loader stays off whatever asks to turn it on.</summary>
	public bool HoldingArrowLoader { get; set; }

	/// <summary>The player controls the character (false while dead or before the fight).</summary>
	public bool mBattleControllerActive { get; private set; }

	private UIArrowLoader mArrowLoader;
	private bool mPulling;
	private readonly HashSet<long> mRegisteredPlayers = new HashSet<long>();
	private BattleGiveUpPopUp mGiveUpPopup;
	private BattleRevivalPopUp mLastGiveUpPopup;

	public static BattleSceneUI BaseScene
	{
		get { return UIManager.BaseScene as BattleSceneUI; }
	}

	public bool IsSkillSlotLocked
	{
		get { return LockSkillSlot; }
	}

	public bool IsPulling
	{
		get { return mPulling || (ArrowLoader != null && ArrowLoader.IsPulling); }
	}

	/// <summary>
	/// The loader of the player's weapon among those in the battle UI: the crossbow loader for the
	/// crossbows, the bow loader otherwise. The other one is switched off.
	/// </summary>
	public UIArrowLoader ArrowLoader
	{
		get
		{
			if (mArrowLoader == null && BaseScene != null)
			{
				bool crossbow = IsCrossbow();
				UIArrowLoader[] loaders = BaseScene.GetComponentsInChildren<UIArrowLoader>(true);
				for (int i = 0; i < loaders.Length; ++i)
				{
					if ((loaders[i] is UIArrowLoaderCrossBow) == crossbow && mArrowLoader == null)
						mArrowLoader = loaders[i];
					else
						loaders[i].gameObject.SetActive(false);
				}
			}
			return mArrowLoader;
		}
	}

	/// <summary>A prefab of Prefab/Battle under parent, and its component T.</summary>
	public static T CreateComponent<T>(string prefabName, Transform parent) where T : Component
	{
		GameObject go = GameObjectAllocator.ResAllocate(BATTLE_UI_PREFABS_PATH + prefabName, parent);
		return go != null ? go.GetComponent<T>() : null;
	}

	/// <summary>Selects the UI root of the battle scene and builds its battle parts.</summary>
	public IEnumerator InitUI(MonoBehaviour mono, SceneType sceneType)
	{
		Singleton<UIManager>.I.SceneSelect(sceneType);

		BattleSceneUI scene = BaseScene;
		if (scene == null)
			yield break;

		mArrowLoader = null;
		mRegisteredPlayers.Clear();
		yield return mono.StartCoroutine(scene.AsyncInitialize(0.7f));
	}

	public void Update(float deltaTime)
	{
		if (BaseScene != null)
			BaseScene.Refresh(deltaTime);
	}

	/// <summary>Forgets the battle that ended; ReMatch is kept for the screen that follows.</summary>
	public void Reset()
	{
		CloseAllGiveUpPopup();
		LockSkillSlot = false;
		HoldingArrowLoader = false;
		mBattleControllerActive = false;
		mPulling = false;
		mArrowLoader = null;
		mRegisteredPlayers.Clear();
	}

	#region battle phases

	/// <summary>The battle is about to start: the players are put into the battle UI.</summary>
	public void SetReadyMode()
	{
		BattleSceneUI scene = BaseScene;
		if (scene == null)
			return;

		PlayerManager players = Singleton<PlayerManager>.I;
		if (players.RepPlayer != null && mRegisteredPlayers.Add(players.RepPlayer.PLAYERID))
			scene.PlayerUpdate(players.RepPlayer.BattlePlayer);

		foreach (TheBasePlayer enemy in players.GetEnemyList())
		{
			if (mRegisteredPlayers.Add(enemy.PLAYERID))
				scene.OnEnemyIsInserted(enemy);
		}

		foreach (TheHumanAlly ally in players.GetAllyList())
		{
			if (mRegisteredPlayers.Add(ally.PLAYERID))
				scene.OnAllyIsInserted(ally);
		}

		ArrowLoaderInActive();
	}

	/// <summary>The fight has started: the player gets the controls.</summary>
	public void SetFightMode()
	{
		ActiveBattleController(true);
	}

	/// <summary>Shows the notice that the other players are still being waited for.</summary>
	public void ShowWaitPlayer()
	{
		if (BaseScene != null)
			BaseScene.ReadyFightUI.SetReadyState();
	}

	/// <summary>Gives the player the controls (arrow loader and skill slots) or takes them away.</summary>
	public void ActiveBattleController(bool active)
	{
		mBattleControllerActive = active;
		LockSkillSlot = !active;
		if (active)
		{
			ArrowLoaderActive();
		}
		else
		{
			PullingEnd();
			ArrowLoaderDisable();
		}
	}

	/// <summary>Shows or hides the HUD of the fight and the arrow loader.</summary>
	public void ActiveBattleUI(bool active)
	{
		if (BaseScene != null)
			BaseScene.ShowHUD(active);

		if (active)
			ArrowLoaderActive();
		else
			ArrowLoaderInActive();
	}

	/// <summary>Shows the whole battle HUD again.</summary>
	public void TurnOnUI()
	{
		if (BaseScene != null && BaseScene.HUD != null)
			BaseScene.HUD.gameObject.SetActive(true);
	}

	/// <summary>Hides the whole battle HUD (cut scenes, the end of the battle).</summary>
	public void TurnOffUI()
	{
		PullingEnd();
		if (BaseScene != null && BaseScene.HUD != null)
			BaseScene.HUD.gameObject.SetActive(false);
	}

	#endregion

	#region arrow loader and aim

	public void ArrowLoaderActive()
	{
		if (HoldingArrowLoader || ArrowLoader == null)
			return;
		ArrowLoader.Active();
	}

	public void ArrowLoaderInActive()
	{
		if (ArrowLoader != null)
			ArrowLoader.InActive();
	}

	public void ArrowLoaderDisable()
	{
		if (ArrowLoader != null)
			ArrowLoader.Disable();
	}

	public void ArrowLoaderBeginCoolTime()
	{
		if (ArrowLoader != null)
			ArrowLoader.BeginCoolTime();
	}

	public void ArrowLoaderEndCoolTime()
	{
		if (ArrowLoader != null)
			ArrowLoader.EndCoolTime();
	}

	/// <summary>The bow is drawn: the aim circle closes in along curve over time seconds.</summary>
	public void PullingStart(AnimationCurve curve, float time)
	{
		mPulling = true;
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.PullingStart(curve, time);
	}

	public void PullingEnd()
	{
		mPulling = false;
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.PullingEnd();
	}

	/// <summary>The bow is fully drawn; it can be held for duration seconds.</summary>
	public void MaxAim(float duration)
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.MaxAim();
	}

	public void ReloadAimStart()
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.ReloadAimStart();
	}

	public void ReloadAimEnd()
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.ReloadAimEnd();
	}

	public void CrossBowShot()
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.CrossBowShot();
	}

	public void CrossBowCoolStart()
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.CrossBowCoolStart();
	}

	public void CrossBowCoolEnd()
	{
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.CrossBowCoolEnd();
	}

	/// <summary>Plays a recorded touch: item slots go to the item slot trigger, the rest to the loader.</summary>
	public void InvokeInputByReplay(ReplayManager.EUiKind ui, int arg)
	{
		if (ui == ReplayManager.EUiKind.ItemSlot)
		{
			if (OnTouchItemSlot != null)
				OnTouchItemSlot(arg);
			return;
		}

		if (ArrowLoader != null)
			ArrowLoader.InvokeByReplay(ui);
	}

	private UIAimZoom AimZoom
	{
		get { return BaseScene != null ? BaseScene.AimZoom : null; }
	}

	private static bool IsCrossbow()
	{
		c_BattlePlayer me = Cache.Room.GetPlayer(Cache.Room.MyPlayerId);
		if (me == null || me.Weapon == null)
			return false;
		ItemSubCategory weapon = me.Weapon.weaponCategory;
		return weapon == ItemSubCategory.Crossbow || weapon == ItemSubCategory.RepeatCrossbow || weapon == ItemSubCategory.HandCrossbow;
	}

	#endregion

	#region give up and revival

	/// <summary>Opens (the player died in a raid) or closes the popup that offers revival or giving up.</summary>
	public void GiveUpPopup(bool show)
	{
		if (!show)
		{
			CloseAllGiveUpPopup();
			return;
		}

		if (mGiveUpPopup == null && BaseScene != null)
			mGiveUpPopup = BaseScene.ShowPopUpType(EPopUpType.BattleGiveUpPopup) as BattleGiveUpPopUp;
		else if (mGiveUpPopup != null)
			mGiveUpPopup.Show();
	}

	/// <summary>The player chose to give up: the last popup keeps counting down from curTime.</summary>
	public void showLastGiveupPopup(float curTime)
	{
		if (mGiveUpPopup != null)
		{
			mGiveUpPopup.OnClose();
			mGiveUpPopup = null;
		}

		if (mLastGiveUpPopup == null && BaseScene != null)
			mLastGiveUpPopup = BaseScene.ShowPopUpType(EPopUpType.BattleRevivalPopup) as BattleRevivalPopUp;
		if (mLastGiveUpPopup != null)
			mLastGiveUpPopup.SetTime(curTime);
	}

	public void CloseAllGiveUpPopup()
	{
		if (mGiveUpPopup != null)
		{
			mGiveUpPopup.OnClose();
			mGiveUpPopup = null;
		}
		if (mLastGiveUpPopup != null)
		{
			mLastGiveUpPopup.OnClose();
			mLastGiveUpPopup = null;
		}
	}

	/// <summary>The whole party is down: the popups count down the seconds left before the raid is lost.</summary>
	public void SetLastTime(float remainSec)
	{
		if (mGiveUpPopup != null)
			mGiveUpPopup.UpdateTimeData(remainSec);
		if (mLastGiveUpPopup != null)
			mLastGiveUpPopup.SetTime(remainSec);
	}

	/// <summary>Someone came back, so the countdown to losing the raid stops.</summary>
	public void StopGiveUpTimer()
	{
		if (mGiveUpPopup != null)
			mGiveUpPopup.StopTimer();
		if (mLastGiveUpPopup != null)
			mLastGiveUpPopup.StopTimer();
	}

	/// <summary>Revives with gold bars; price is what the popup showed.</summary>
	public void RevivalCash(int price)
	{
		RequestRevival(RevivalType.GoldBar);
	}

	/// <summary>Revives with gold coins.</summary>
	public void RevivalGold()
	{
		RequestRevival(RevivalType.Gold);
	}

	/// <summary>The player is back: the popups close and the bow is ready again.</summary>
	public void OnRevival(BattleRevivalResult result)
	{
		CloseAllGiveUpPopup();
		UIAimZoom aim = AimZoom;
		if (aim != null)
			aim.RevivalBow();
	}

	private void RequestRevival(RevivalType type)
	{
		BattleRevivalRpcHelper.RequestRevival(Cache.Room.MyPlayerId, type, (e) =>
		{
			if (e == null)
				return;

			// The popup hid itself for the request; it comes back so the player can choose again.
			RpcExceptionHandling.ShowCommonPopup(e, () => GiveUpPopup(true));
		});
	}

	#endregion
}
