/*
 * Handles a crossbow's fire button. A press after battle start, outside cooldown, starts the
 * cooldown, resets the loader look to the default resource and asks BattleUIManager to fire. If
 * that call returns false, the cooldown and highlight are undone. EndCoolTime clears the cooldown
 * and relights the button. An arrow-group tween plays after each fire, only when the player's
 * weapon category is not Crossbow. Replayed shots come through InvokeByReplay.
 */
using Hwal2.Replay;
using UnityEngine;
using System.Collections.Generic;

public class UIArrowLoaderCrossBow : UIArrowLoader
{
	public GameObject feather;
	public UIButton featherBtn;
	public UISprite featherActive;

	/// <summary>
	/// Null when the weapon category is Crossbow, because the group is hidden then;
	/// onPress_FireCrossBow checks it before playing.
	/// </summary>
	private TweenPosition arrowsAniTween;

	private string activeFxName;
	private l_ArrowResource defaultArrowResource = null;

	private bool isCoolTime = false;
	public bool IsCoolTime { get { return this.isCoolTime; } }

	private bool isButtonReady = false;

	private bool isBattleStart = false;
	public bool IsBattleStart { get {  return this.isBattleStart; } }

	public GameObject ReLoadEffect;

	private void Awake()
	{
		Initialize();
	}

	void Initialize()
	{
		bOnReplayMode = ReplayManager.I.IsReplayMode;
		BattleAllEvent.EvtBattleStart += OnEvtBattleStart;
		BattleAllEvent.EvtBattleEnd   += OnEvtBattleEnd;

		Transform arrowGroup = this.transform.FindChildSurely("Crossbow/ArrowGroup");

		if (Cache.Room.Me.Weapon.weaponCategory == ItemSubCategory.Crossbow)
		{
			arrowGroup.gameObject.SetActive(false);
		}
		else
		{
			arrowsAniTween = arrowGroup.GetComponentSurely<TweenPosition>();
			// When the tween finishes, the group snaps back to its from position, so each shot
			// starts from the same place.
			this.arrowsAniTween.onFinished.Add(new EventDelegate(() =>
			{
				this.arrowsAniTween.transform.localPosition = this.arrowsAniTween.from;
			}));
		}

		ReLoadEffect.SetActive(false);

		// Only outside replay do button presses reach Fire.
		if (!bOnReplayMode)
		{
			UIEventListener listener = UIEventListener.Get(this.featherBtn.gameObject);
			listener.onPress += Fire;
		}
	}

	void OnEvtBattleStart()
	{
		isBattleStart = true;
	}

	/// <summary>
	/// Clearing the flag makes Fire ignore presses; then Fire and both battle events are detached.
	/// </summary>
	void OnEvtBattleEnd()
	{
		isBattleStart = false;

		if (featherBtn != null && featherBtn.gameObject != null)
		{
			UIEventListener listener = UIEventListener.Get(featherBtn.gameObject);
			if (listener != null)
				listener.onPress -= Fire;
		}

		BattleAllEvent.EvtBattleStart -= OnEvtBattleStart;
		BattleAllEvent.EvtBattleEnd -= OnEvtBattleEnd;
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

	/// <summary>
	/// A null argument falls back to the default resource. The colour comes from
	/// UiCrossbowButtonNormalColor, and the effect, attached to feather, restarts only when its
	/// name changes.
	/// </summary>
	public override void ChangeArrowLoader(l_ArrowResource arrowResource)
	{
		if (arrowResource == null)
		{
			arrowResource = defaultArrowResource;
		}
		
		CheckNullResource(arrowResource);

		this.featherActive.color = NGUIText.ParseColor24(arrowResource.UiCrossbowButtonNormalColor, 0);

		if (activeFxName != arrowResource.UiCrossbowEffectName)
		{
			if (!StringUtilEx.IsNullOrEmpty(this.activeFxName))
			{
				UnitySingleton<EffectPlayer>.Instance.TryEndEffect(this.activeFxName.ToString(), string.Empty, 0L);
				activeFxName = null;
			}

			this.activeFxName = arrowResource.UiCrossbowEffectName;
			UnitySingleton<EffectPlayer>.Instance.TryStartEffect(this.activeFxName, this.feather.transform, string.Empty, Vector3.zero, 0L);
		}
	}

	private static void CheckNullResource(l_ArrowResource resourceData)
	{
		if (StringUtilEx.IsNullOrEmpty(resourceData.UiCrossbowButtonNormalColor))
		{
			throw new Hwal2ClientException(YYY.With("UiCrossbowButtonPushedSpriteName is Null or Empty. skillID:{0}", resourceData.SkillId));
		}
	}

	/// <summary>
	/// Finds the resource by skill id and applies its button colour at once; null data throws.
	/// </summary>
	public override void UpdateDefaultResourceData(c_BattlePlayerSkill data)
	{
		if (data == null)
			throw new Hwal2ClientException("Null Skill Info");

		int skillID = data.skillId;

		defaultArrowResource = l_ArrowResource.List.Find(x => x.SkillId == skillID);

		featherActive.color = NGUIText.ParseColor24(defaultArrowResource.UiCrossbowButtonNormalColor, 0);
	}

	/// <summary>
	/// Always false: a crossbow has no pull phase.
	/// </summary>
	public override bool IsPulling
	{
		get
		{
			return false;
		}
	}

	public override void InActive()
	{
		this.gameObject.SetActive(false);
	}

	public override void Active()
	{
		this.gameObject.SetActive(true);
		featherBtn.enabled = true;
		ReLoadEffect.SetActive(false);
		ReLoadEffect.SetActive(true);
	}

	/// <summary>
	/// Only the button component is disabled; the object stays visible, unlike InActive.
	/// </summary>
	public override void Disable()
	{
		this.featherBtn.enabled = false;
	}

	public override void BeginCoolTime()
	{
	}

	/// <summary>
	/// The cooldown begins in onPress_FireCrossBow, so only its end is handled here.
	/// </summary>
	public override void EndCoolTime()
	{
		isCoolTime = false;
		ActiveFeather();
	}

	/// <summary>
	/// During the tutorial, outside cooldown, fires through BattleUIManager without touching
	/// cooldown, highlight or tween.
	/// </summary>
	public void TutorialFire()
	{
		if (Singleton<BattleTutorial>.Instance.TutorialStart && !isCoolTime)
			BattleUIManager.Instance.OnTouchCrossbowTrigger(false);
	}

	/// <summary>
	/// Acts only on press-down (state true), after battle start and outside cooldown.
	/// </summary>
	public void Fire(GameObject go, bool state)
	{
		if (!isBattleStart)
		{
			return;
		}

		if (state && !isCoolTime)
		{
			onPress_FireCrossBow(true);
		}
	}

	/// <summary>
	/// Live presses pass true and replay passes false. The cooldown is set before the trigger call,
	/// so presses during the call are ignored.
	/// </summary>
	private void onPress_FireCrossBow(bool b_need_record)
	{
		isCoolTime = true;
		OffActiveFeather();
		ChangeArrowLoader(null);

		bool re = BattleUIManager.Instance.OnTouchCrossbowTrigger(b_need_record);
		if (!re)
		{
			isCoolTime = false;
			ActiveFeather();
		}

		// The tween is skipped while the tutorial runs or when the group has no tween.
		if (arrowsAniTween && !Singleton<BattleTutorial>.Instance.TutorialStart)
			this.arrowsAniTween.ResetToBeginningPlay(true);
	}

	public void Update()
	{
	}

	public override void InvokeByReplay(ReplayManager.EUiKind kind)
	{
		switch (kind)
		{
			case ReplayManager.EUiKind.CrossBow:
				onPress_FireCrossBow(false);
				break;

			default:
				base.InvokeByReplay(kind);
				break;
		}
	}
}
