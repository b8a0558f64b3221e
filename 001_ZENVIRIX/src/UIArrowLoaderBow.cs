/*
 * Drives a bow's pull-and-release control with a UI slider. During play, Update starts a pull once
 * the slider passes 0.2 while no pull is in progress. Letting go of the slider calls OnShot, which
 * waits one frame in a coroutine, then fires the release trigger and resets the slider. In replay
 * mode, or while a Garlevan pull is active, the slider only shows pull progress, and recorded
 * events arrive through InvokeByReplay. ChangeArrowLoader recolours the sprites and swaps the
 * frame effect, using the resource set by UpdateDefaultResourceData when none is passed.
 */
using UnityEngine;
using System.Collections;
using Hwal2.Replay;
using System.Collections.Generic;

public class UIArrowLoaderBow : UIArrowLoader
{
	/// <summary>
	/// Slider value that Update must exceed to start a pull; 0.25 starts one, 0.2 does not.
	/// </summary>
	private const float c_fPullingValue = 0.2f;

	/// <summary>
	/// Set only through ActiveGarlevanPulling; while true, Update shows progress instead of
	/// treating the slider as input.
	/// </summary>
	private bool isGarlevanPulling = false;
	/// <summary>
	/// Name of the effect running on the frame sprite, kept so ChangeArrowLoader can end it before
	/// starting another, or leave it alone when the name is unchanged.
	/// </summary>
	private string activeFxName;
	/// <summary>
	/// Fallback for ChangeArrowLoader(null); stays null until UpdateDefaultResourceData succeeds.
	/// </summary>
	private l_ArrowResource defaultArrowResource = null;
	public GameObject feather;
	public UIButton featherbutton;

	public UISlider frameSlider;
	public UISprite fxFrameSprite;
	public UISprite featherActive;
	public GameObject ReLoadEffect;

	/// <summary>
	/// True from OnShot until ShotDelay ends; it drops repeat shots in that window and stops
	/// Disable from clearing IsPulling while a release is pending.
	/// </summary>
	private bool waitforShot = false;
	/// <summary>
	/// Lets press or drag-start play the pick sound once; a click or hover sets it back to true.
	/// </summary>
	private bool isButtonReady = true;

	private void Awake()
	{
		Initialize();
	}

	/// <summary>
	/// Runs from Awake, so ReplayManager, BattleUIManager and the serialized references must
	/// already exist; the battle-end and UnstableShot subscriptions made here are removed in
	/// OnEvtBattleEnd.
	/// </summary>
	void Initialize()
	{
		bOnReplayMode = ReplayManager.I.IsReplayMode;
		BattleAllEvent.EvtBattleEnd += this.OnEvtBattleEnd;

		if (!bOnReplayMode)
		{
			// Releasing the drag is the shot; in replay this stays unwired and the slider is
			// disabled, so only replay events move the bow.
			frameSlider.onDragFinished += OnShot;
		}
		else
		{
			frameSlider.isEnabled = false;
		}

		BattleUIManager.Instance.UnstableShot += UnstableShot;

		ReLoadEffect.SetActive(false);

		SetButtonEvent();

		featherbutton.onPressed.Add(new EventDelegate(ActiveFeather));
		featherbutton.onRelease.Add(new EventDelegate(OffActiveFeather));
	}

	void OnEvtBattleEnd()
	{
		// Unhooks both handlers added in Initialize so later battles do not call into this loader.
		BattleAllEvent.EvtBattleEnd -= this.OnEvtBattleEnd;

		BattleUIManager.Instance.UnstableShot -= UnstableShot;
	}

	/// <summary>
	/// Forces a release: the slider is zeroed first, then OnShot queues the usual delayed release;
	/// does nothing while feather is unassigned.
	/// </summary>
	void UnstableShot()
	{
		if (this.feather != null)
		{
			frameSlider.value = 0f;
			OnShot();
		}
	}

	public void ActiveGarlevanPulling(bool active)
	{
		isGarlevanPulling = active;
	}

	public void ActiveFeather()
	{
		if (!featherActive.gameObject.activeInHierarchy)
		{
			featherActive.gameObject.SetActive(true);
		}
	}

	public void OffActiveFeather()
	{
		if (featherActive.gameObject.activeInHierarchy)
		{
			featherActive.gameObject.SetActive(false);
		}
	}

	public override void ChangeArrowLoader(l_ArrowResource resourceData)
	{
		// Remembers feather's own active state, turns it on for the update and restores it at the
		// end.
		bool parentActive = feather.activeSelf;
		feather.SetActive(true);

		if (resourceData == null)
		{
			resourceData = defaultArrowResource;
		}

		// Throws if either colour string is empty, before any sprite changes; if both the argument
		// and the default are null, reading the fields here throws.
		CheckNullResource(resourceData);

		this.featherActive.color = NGUIText.ParseColor24(resourceData.UiBowButtonNormalColor, 0);
		this.fxFrameSprite.color = NGUIText.ParseColor24(resourceData.UiBowBackgroundColor, 0);

		// The effect restarts only when the name differs; an empty old name is not ended.
		if (activeFxName != resourceData.UiBowEffectName)
		{
			if (!StringUtilEx.IsNullOrEmpty(this.activeFxName))
			{
				UnitySingleton<EffectPlayer>.Instance.TryEndEffect(this.activeFxName, string.Empty, 0L);
				activeFxName = null;
			}

			this.activeFxName = resourceData.UiBowEffectName;
			UnitySingleton<EffectPlayer>.Instance.TryStartEffect(this.activeFxName, this.fxFrameSprite.transform, string.Empty, Vector3.zero, 0L);
		}

		feather.SetActive(parentActive);
	}

	/// <summary>
	/// Checks both bow colour fields and throws with the skill id in the message.
	/// </summary>
	private static void CheckNullResource(l_ArrowResource resourceData)
	{
		if (StringUtilEx.IsNullOrEmpty(resourceData.UiBowButtonNormalColor))
		{
			throw new Hwal2ClientException(YYY.With("UiBowButtonNormalSpriteName is Null or Empty. skillID:{0}", resourceData.SkillId));
		}

		if (StringUtilEx.IsNullOrEmpty(resourceData.UiBowBackgroundColor))
		{
			throw new Hwal2ClientException(YYY.With("UiBowBackgroundSpriteName is Null or Empty. skillID:{0}", resourceData.SkillId));
		}
	}

	/// <summary>
	/// Looks up the resource whose SkillId equals data.skillId; throws on null data or no match, so
	/// a normal return always leaves defaultArrowResource set.
	/// </summary>
	public override void UpdateDefaultResourceData(c_BattlePlayerSkill data)
	{
		if (data == null)
			throw new Hwal2ClientException("Null c_BattlePlayerSkill");
		int skillID = data.skillId;

		defaultArrowResource = l_ArrowResource.List.Find(x => x.SkillId == skillID);
		if (defaultArrowResource == null)
			throw new Hwal2ClientException(YYY.With("l_ArrowResource({0}) Not Found", data.skillId));
	}

	/// <summary>
	/// Reports the shared GameManager flag rather than any state kept here.
	/// </summary>
	public override bool IsPulling
	{
		get
		{
			return GameManager.Instance.IsPulling;
		}
	}

	public override void InActive()
	{
		feather.SetActive(false);
		// Reactivates the object just long enough to zero the slider, then hides it.
		this.gameObject.SetActive(true);
		this.frameSlider.value = 0;
		this.gameObject.SetActive(false);
	}

	public override void Active()
	{
		feather.SetActive(true);
		this.gameObject.SetActive(true);
		ReLoadEffect.SetActive(false);
		// Switching the effect off and on again restarts it on every Active call.
		ReLoadEffect.SetActive(true);
		// Clears the shared flag so the next slider pass above 0.2 starts a new pull.
		GameManager.Instance.IsPulling = false;
	}

	public override void Disable()
	{
		feather.SetActive(false);
		this.gameObject.SetActive(true);
		this.frameSlider.value = 0;
		this.gameObject.SetActive(false);

		// While a shot is pending, ShotDelay still needs the pull flag to decide on a release, so
		// it is kept.
		if (!waitforShot)
		{
			GameManager.Instance.IsPulling = false;
		}
	}

	public override void BeginCoolTime()
	{
	}

	public override void EndCoolTime()
	{
	}

	/// <summary>
	/// After end of frame, a pull in progress is released and the slider zeroed; otherwise only the
	/// slider is zeroed. waitforShot is cleared in both cases.
	/// </summary>
	IEnumerator ShotDelay()
	{
		// Delay - For Prohibit To Speed Hacking.
		yield return new WaitForEndOfFrame();

		if (GameManager.Instance.IsPulling)
		{
			this.frameSlider.value = 0f;

			if (BattleUIManager.Instance.OnReleaseBowTrigger != null)
			{
				BattleUIManager.Instance.OnReleaseBowTrigger();
			}
		}
		else
		{
			// Zeroes the slider with the object briefly active, then restores its previous
			// activeSelf.
			bool isActive = this.gameObject.activeSelf;
			this.gameObject.SetActive(true);			
			this.frameSlider.value = 0;
			this.gameObject.SetActive(isActive);
		}

		waitforShot = false;
	}

	/// <summary>
	/// Shared entry for slider release and UnstableShot; calls made while a shot is pending are
	/// ignored.
	/// </summary>
	public void OnShot()
	{
		if (waitforShot) return;

		waitforShot = true;
		// Run on GameManager, so deactivating this object does not stop the coroutine.
		GameManager.Instance.StartCoroutine(ShotDelay());
	}

	public void Update()
	{
		// During replay or a Garlevan pull the slider only shows progress, elapsed time over
		// NeedTimeForPulling capped at 0.95; e.g. 0.6s of 1.2s gives 0.5.
		if (ReplayManager.Instance.IsReplayMode || isGarlevanPulling)
		{
			if (GameManager.Instance.IsPulling)
			{
				TheLocalBow bow = PlayerManager.Instance.RepPlayer as TheLocalBow;
				if (bow != null)
				{
					float timeForPulling = Time.realtimeSinceStartup - ReplayManager.Instance.BowPullTimestamp;
					float needTimeForPulling = bow.NeedTimeForPulling;
					// A zero or negative required time shows an empty slider instead of dividing
					// by it.
					if (needTimeForPulling > 0)
						timeForPulling /= needTimeForPulling;
					else
						timeForPulling = 0;
					frameSlider.value = Mathf.Min(0.95f, timeForPulling);
				}
			}
			else
			{
				frameSlider.value = 0;
			}
		}
		else if (frameSlider.value > c_fPullingValue && !GameManager.Instance.IsPulling && BattleUIManager.Instance.OnPullBowTrigger != null)
		{
			BattleUIManager.Instance.OnPullBowTrigger();
		}
	}

	/// <summary>
	/// Sound listeners are attached only outside replay; in replay InvokeByReplay calls the same
	/// handlers.
	/// </summary>
	private void SetButtonEvent()
	{
		if (!bOnReplayMode)
		{
			UIEventListener listener = UIEventListener.Get(this.feather);
			listener.onPress += onPressSound;
			listener.onClick += onClickSound;
			listener.onDragStart += onDragStartSound;
			listener.onHover += onHoverSound;
		}
	}

	/// <summary>
	/// Each sound handler first reports its UI event to ReplayManager; press and drag-start play
	/// the pick sound, click and hover re-arm it.
	/// </summary>
	private void onPressSound(GameObject go, bool state)
	{
		ReplayManager.I.BowTrigger_Sound(ReplayManager.EUiKind.Sound_Press);
		startPickSound();
	}

	private void onClickSound(GameObject go, object parameter)
	{
		ReplayManager.I.BowTrigger_Sound(ReplayManager.EUiKind.Sound_Click);
		endPickSound();
	}

	private void onDragStartSound(GameObject go, object parameter)
	{
		ReplayManager.I.BowTrigger_Sound(ReplayManager.EUiKind.Sound_Pick);
		startPickSound();
	}

	private void onHoverSound(GameObject go, bool state)
	{
		ReplayManager.I.BowTrigger_Sound(ReplayManager.EUiKind.Sound_Hover);
		endPickSound();
	}

	private void startPickSound()
	{
		if (isButtonReady)
		{
			isButtonReady = false;
			FmodBattleUISoundPlayer.PlayArrowPickSound();
		}
	}

	private void endPickSound()
	{
		isButtonReady = true;
	}

	/// <summary>
	/// Pull and release toggle the feather highlight and call the BattleUIManager triggers
	/// directly. Sound kinds reuse the live handlers with empty arguments, and any other kind goes
	/// to the base class.
	/// </summary>
	public override void InvokeByReplay(ReplayManager.EUiKind kind)
	{
		switch (kind)
		{
			case ReplayManager.EUiKind.BowPull:
				ActiveFeather();
				BattleUIManager.Instance.OnPullBowTrigger();
				break;

			case ReplayManager.EUiKind.BowRelease:
				OffActiveFeather();
				BattleUIManager.Instance.OnReleaseBowTrigger();
				break;

			case ReplayManager.EUiKind.Sound_Click:
				onClickSound(null, null);
				break;
			case ReplayManager.EUiKind.Sound_Press:
				onPressSound(null, false);
				break;
			case ReplayManager.EUiKind.Sound_Pick:
				onDragStartSound(null, null);
				break;
			case ReplayManager.EUiKind.Sound_Hover:
				onHoverSound(null, false);
				break;

			default:
				base.InvokeByReplay(kind);
				break;
		}
	}
}
