/*
 * Drives the survival escape button through End, Casting, Action and Ongoing. A casting
 * notification stores the cast completion time and starts a countdown that fills the off slider
 * and then unlocks the button as Action. Pressing the button sends the escape RPC. An escape start
 * for the local player stores the success time and runs a second countdown that drains the on
 * slider. set_State is the only entry point, and each state handler resets which objects, lock,
 * label and slider are shown.
 */
using System.Collections;
using System;
using UnityEngine;

public class SurvivalRunaway : MonoBehaviour
{
	/// <summary>
	/// End is the default value, so a fresh component starts in End.
	/// </summary>
	public enum eRunawayState
	{
		End,
		Casting,
		Action,
		Ongoing
	}

	[SerializeField]
	private GameUITexture tex_Icon;

	[SerializeField]
	private UISlider slider_Off;

	[SerializeField]
	private UISlider slider_On;

	[SerializeField]
	private GameObject Obj_Off;

	[SerializeField]
	private GameObject Obj_On;

	[SerializeField]
	private GameObject Obj_Ongoing;

	[SerializeField]
	private BoxCollider col_Button;

	[SerializeField]
	private GameObject obj_ButtonLock;

	[SerializeField]
	private UILabel label_OffTimer;

	[SerializeField]
	private UILabel label_OngoingTimer;

	private SurvivalRunaway.eRunawayState mState;

	private bool isCasting;

	private string mTimeMsg;

	/// <summary>
	/// Server time at which casting completes, taken from the casting notification.
	/// </summary>
	private DateTime castTime;

	/// <summary>
	/// Server time at which the local player's escape succeeds.
	/// </summary>
	private DateTime sucTime;

	/// <summary>
	/// Local server time when the escape notification arrived; the slider's full length is measured
	/// from it.
	/// </summary>
	private DateTime runawayStartTime;

	private Coroutine runawayCoroutine;

	private void Start()
	{
		this.InitRunaway();
	}

	/// <summary>
	/// Coroutines stop when the object is deactivated, so re-enabling reapplies the current state
	/// and restarts its countdown. On the first enable this runs before Start, while mTimeMsg is
	/// still null, so the label gets an empty string.
	/// </summary>
	private void OnEnable()
	{
		this.refreshRunaway();
	}

	private void OnDestroy()
	{
		this.setting_NotiRpcCallback(false);
	}

	/// <summary>
	/// Loads the timer format before any later label update, subscribes to notifications and shows
	/// End.
	/// </summary>
	private void InitRunaway()
	{
		this.mTimeMsg = LocalSwitch.GetLocalUIString(0x75D);
		this.setting_SkillIcon();
		this.setting_NotiRpcCallback(true);
		this.set_State(SurvivalRunaway.eRunawayState.End);
	}

	private void refreshRunaway()
	{
		this.set_State(this.mState);
	}

	private void set_State(SurvivalRunaway.eRunawayState state)
	{
		this.mState = state;
		switch (this.mState)
		{
		case SurvivalRunaway.eRunawayState.End:
			this.state_End();
			break;
		case SurvivalRunaway.eRunawayState.Casting:
			this.state_Casting();
			break;
		case SurvivalRunaway.eRunawayState.Action:
			this.state_Action();
			break;
		case SurvivalRunaway.eRunawayState.Ongoing:
			this.state_Ongoing();
			break;
		}
	}

	/// <summary>
	/// Calls SetActive only when the active flag actually differs.
	/// </summary>
	private void set_GameObjectActive(GameObject obj, bool active)
	{
		if (obj.activeSelf != active)
		{
			obj.SetActive(active);
		}
	}

	/// <summary>
	/// Returns empty until the format text is loaded. Otherwise both values are padded to two
	/// digits, so 5 and 7 become 05 and 07.
	/// </summary>
	private string get_TimeString(int minute, int second)
	{
		if (string.IsNullOrEmpty(this.mTimeMsg))
		{
			return string.Empty;
		}
		return StringUtilEx.Replace(this.mTimeMsg, new MinutesSecondsParams<string, string>(minute.ToString("D2"), second.ToString("D2")));
	}

	private void state_End()
	{
		this.setting_ObjState();
		this.setting_Button(false);
		this.setting_TimeLabel(default(TimeSpan));
		this.setting_Slide(0f);
	}

	/// <summary>
	/// StartCoroutine cannot run on an inactive object, so the transition stops here. mState is
	/// already Casting, so OnEnable retries it.
	/// </summary>
	private void state_Casting()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		this.isCasting = true;
		this.setting_ObjState();
		this.setting_Button(false);
		base.StartCoroutine(this.StartCasting());
	}

	private void state_Action()
	{
		this.setting_ObjState();
		this.setting_Button(true);
		this.setting_TimeLabel(default(TimeSpan));
		this.setting_Slide(1f);
	}

	/// <summary>
	/// Stops any earlier countdown so that only one runs at a time.
	/// </summary>
	private void state_Ongoing()
	{
		this.setting_ObjState();
		this.setting_Button(false);
		if (this.runawayCoroutine != null)
		{
			base.StopCoroutine(this.runawayCoroutine);
		}
		this.runawayCoroutine = base.StartCoroutine(this.StartRunaway());
	}

	/// <summary>
	/// If the battle controller is null at this point, nothing is subscribed or removed.
	/// </summary>
	private void setting_NotiRpcCallback(bool active)
	{
		if (MainStorage.ClientBattleController == null)
		{
			return;
		}
		if (active)
		{
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart += new Action<long, DateTime>(this.Noti_OnSurvivalBattleRunawayStart);
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalRunawayCastingStart += new Action<DateTime>(this.Noti_OnSurvivalRunawayCastingStart);
		}
		else
		{
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart -= new Action<long, DateTime>(this.Noti_OnSurvivalBattleRunawayStart);
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalRunawayCastingStart -= new Action<DateTime>(this.Noti_OnSurvivalRunawayCastingStart);
		}
	}

	private void setting_SkillIcon()
	{
		int skillId = l_SystemVariable.GetData<int>(SystemVariable.SurvivalGetawaySkillId);
		l_Skill skill = l_Skill.List.Find((l_Skill x) => x.Id == skillId);
		// Assumes the configured skill id exists; a missing entry leaves skill null here.
		this.tex_Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(skill.Icon, "image.assetbundle");
	}

	/// <summary>
	/// The off object covers both End and Casting; Action and Ongoing each have their own object.
	/// </summary>
	private void setting_ObjState()
	{
		this.set_GameObjectActive(this.Obj_Off, this.mState == SurvivalRunaway.eRunawayState.End || this.mState == SurvivalRunaway.eRunawayState.Casting);
		this.set_GameObjectActive(this.Obj_On, this.mState == SurvivalRunaway.eRunawayState.Action);
		this.set_GameObjectActive(this.Obj_Ongoing, this.mState == SurvivalRunaway.eRunawayState.Ongoing);
	}

	/// <summary>
	/// Ongoing writes to its own label. A default TimeSpan shows zeros. Otherwise the values passed
	/// are whole seconds and hundredths, so 2.5 s passes 2 and 50, shown as 02 and 50.
	/// </summary>
	private void setting_TimeLabel(TimeSpan ts)
	{
		UILabel uilabel = null;
		if (this.mState == SurvivalRunaway.eRunawayState.Ongoing)
		{
			uilabel = this.label_OngoingTimer;
		}
		else
		{
			uilabel = this.label_OffTimer;
		}
		if (ts == default(TimeSpan))
		{
			uilabel.text = this.get_TimeString(0, 0);
		}
		else
		{
			uilabel.text = this.get_TimeString((int)ts.TotalSeconds, (int)(ts.TotalSeconds * 100.0) % 100);
		}
	}

	/// <summary>
	/// Shows only the slider for the current state group and sets its value.
	/// </summary>
	private void setting_Slide(float value)
	{
		this.set_GameObjectActive(this.slider_Off.gameObject, this.mState != SurvivalRunaway.eRunawayState.Ongoing);
		this.set_GameObjectActive(this.slider_On.gameObject, this.mState == SurvivalRunaway.eRunawayState.Ongoing);
		if (this.mState == SurvivalRunaway.eRunawayState.Ongoing)
		{
			this.slider_On.value = value;
		}
		else
		{
			this.slider_Off.value = value;
		}
	}

	/// <summary>
	/// The button collider and the lock overlay are always opposite to each other.
	/// </summary>
	private void setting_Button(bool enable)
	{
		this.col_Button.enabled = enable;
		this.set_GameObjectActive(this.obj_ButtonLock, !enable);
	}

	/// <summary>
	/// Only Action accepts a press. The button locks at once and unlocks again only if the RPC
	/// fails. When the configured skill exists and its IsArrow is not 1, item slot 3 is also
	/// triggered.
	/// </summary>
	public void OnRunawayAction()
	{
		if (this.mState != SurvivalRunaway.eRunawayState.Action)
		{
			return;
		}
		this.setting_Button(false);
		Singleton<Rpc>.I.SurvivalBattleRpc.SurvivalBattleRunaway(delegate(Exception e)
		{
			if (e != null)
			{
				this.setting_Button(true);
			}
		});
		int skillId = l_SystemVariable.GetData<int>(SystemVariable.SurvivalGetawaySkillId);
		l_Skill skill = l_Skill.List.Find((l_Skill x) => x.Id == skillId);
		if (skill != null && skill.IsArrow != 1)
		{
			Singleton<BattleUIManager>.I.OnTouchItemSlot(3);
		}
	}

	/// <summary>
	/// The slider shows elapsed time over the configured ready time: with ready time 10 and 4 s
	/// left, it reads 0.6. Once server time passes castTime, the label and slider are finalized and
	/// the state becomes Action.
	/// </summary>
	private IEnumerator StartCasting()
	{
		int castTimer = l_SystemVariable.GetData<int>(SystemVariable.SurvivalGetawayReadyTime);
		for (;;)
		{
			TimeSpan ts = this.castTime - UIHelp.UIHelper.GetNowServerTime();
			if (ts.TotalSeconds < 0.0)
			{
				break;
			}
			float ongoingTime = castTimer - (float)ts.TotalSeconds;
			this.setting_TimeLabel(ts);
			this.setting_Slide(ongoingTime / castTimer);
			yield return null;
		}
		this.setting_TimeLabel(default(TimeSpan));
		this.setting_Slide(1f);
		this.set_State(SurvivalRunaway.eRunawayState.Action);
		yield break;
	}

	/// <summary>
	/// The total runs from when the notification arrived, so the slider starts near 1 and drains to
	/// 0. For example, 8000 ms in total with 2000 ms left gives 0.25. After expiry the label and
	/// slider reset, but the state stays Ongoing.
	/// </summary>
	private IEnumerator StartRunaway()
	{
		TimeSpan ts = this.sucTime - this.runawayStartTime;
		float totalTime = (float)ts.TotalMilliseconds;
		for (;;)
		{
			ts = this.sucTime - UIHelp.UIHelper.GetNowServerTime();
			if (ts.TotalSeconds < 0.0)
			{
				break;
			}
			this.setting_TimeLabel(ts);
			this.setting_Slide((float)ts.TotalMilliseconds / totalTime);
			yield return null;
		}
		this.setting_TimeLabel(default(TimeSpan));
		this.setting_Slide(0f);
		yield break;
	}

	private void Noti_OnSurvivalRunawayCastingStart(DateTime castCompleteData)
	{
		this.castTime = castCompleteData;
		this.set_State(SurvivalRunaway.eRunawayState.Casting);
	}

	/// <summary>
	/// Escapes by other players are ignored here.
	/// </summary>
	private void Noti_OnSurvivalBattleRunawayStart(long playerId, DateTime successDate)
	{
		if (playerId != Cache.Me.SelectedPlayer.PlayerId)
		{
			return;
		}
		this.sucTime = successDate;
		this.runawayStartTime = UIHelp.UIHelper.GetNowServerTime();
		this.set_State(SurvivalRunaway.eRunawayState.Ongoing);
	}
}
