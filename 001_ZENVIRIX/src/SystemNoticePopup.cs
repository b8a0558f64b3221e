/*
 * Shows a timed banner for system notices in the lobby or battle scenes. A static ShowNotice finds
 * the current scene and opens the popup, and it does nothing if a notice is already on screen.
 * Otherwise the text is formatted, wrapped in the chat-system format for the banner, and sent
 * unwrapped to the chat manager. Update hides the banner once its lifetime has passed, and Hide
 * plays the hide tween and then destroys the object.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SystemNoticePopup : BaseDialog
{
	public override EPopUpType Type => EPopUpType.SystemNoticePopup;

	[SerializeField]
	private UILabel m_uiMessage;

	[SerializeField]
	private Color m_normalTextColor = new Color(137, 212, 226);

	[SerializeField]
	private Color m_emergencyTextColor = Color.red;

	/// <summary>
	/// Seconds a notice stays up, measured in real time, so it keeps counting while timeScale is 0.
	/// </summary>
	private static float s_noticeLifeTime = 10f;

	private static int s_uiMessageMaxLine = 3;

	private TweenPosition m_showTween;

	private TweenPosition m_hideTween;

	private StringBuilder m_textBuilder = new StringBuilder();

	private float m_showStartTime;

	private bool m_showState;

	public bool showState => m_showState;

	public void Initialize()
	{
		if (!m_showTween)
		{
			// The first two TweenPosition components found are taken as show and hide, in that
			// order, and are cached once per instance.
			TweenPosition[] tweens = GetComponentsInChildren<TweenPosition>();
			m_showTween = tweens[0];
			m_hideTween = tweens[1];
		}
		m_uiMessage.multiLine = true;
		m_showTween.enabled = false;
		m_hideTween.enabled = false;
	}

	private void Update()
	{
		// Equivalent to an elapsed time of at least s_noticeLifeTime.
		if (m_showState && (!(Time.realtimeSinceStartup - m_showStartTime < s_noticeLifeTime)))
		{
			Hide();
		}
	}

	public override void OnBack()
	{
	}

	private void DisplayNotice(bool emergency, SYSTEM_MESSAGE messageCode, List<string> Parameters)
	{
		if (emergency)
		{
			m_uiMessage.color = m_emergencyTextColor;
		}
		else
		{
			m_uiMessage.color = m_normalTextColor;
		}
		// Setting Length and Capacity to 0 empties the builder before it is reused.
		m_textBuilder.Length = 0;
		m_textBuilder.Capacity = 0;
		switch (messageCode)
		{
			// Check messages need two parameters and hot-time pre-messages need three; the running
			// hot-time messages pass Parameters[1] before Parameters[0].
			case SYSTEM_MESSAGE.UrgentCheckMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[0], Parameters[1]);
				break;
			case SYSTEM_MESSAGE.RegularCheckMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[0], Parameters[1]);
				break;
			case SYSTEM_MESSAGE.UpdateInformMessage:
				m_textBuilder.Append(LocalSwitch.GetLocalSystemMassage(messageCode));
				break;
			case SYSTEM_MESSAGE.RaidOpenInformMessage:
				m_textBuilder.Append(LocalSwitch.GetLocalSystemMassage(messageCode));
				break;
			case SYSTEM_MESSAGE.HottimeExpPreMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[0], Parameters[1], Parameters[2]);
				break;
			case SYSTEM_MESSAGE.HottimeGoldPreMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[0], Parameters[1], Parameters[2]);
				break;
			case SYSTEM_MESSAGE.HottimeExpMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[1], Parameters[0]);
				break;
			case SYSTEM_MESSAGE.HottimeGoldMessage:
				m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(messageCode), Parameters[1], Parameters[0]);
				break;
			// Unknown codes return before anything is shown or sent to chat.
			default:
				return;
		}
		string text = m_textBuilder.ToString();
		m_textBuilder.Length = 0;
		m_textBuilder.Capacity = 0;
		m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form), text);
		string message = m_textBuilder.ToString();
		ShowMessage(message);
		Singleton<ChattingManager>.I.OnReceiveSystemChatMessage(text);
	}

	private void DisplayNotice(bool emergency, string notice)
	{
		if (emergency)
		{
			m_uiMessage.color = m_emergencyTextColor;
		}
		else
		{
			m_uiMessage.color = m_normalTextColor;
		}
		m_textBuilder.Length = 0;
		m_textBuilder.Capacity = 0;
		m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form), notice);
		ShowMessage(m_textBuilder.ToString());
		Singleton<ChattingManager>.I.OnReceiveSystemChatMessage(notice);
	}

	private void ShowMessage(string message)
	{
		// A message that arrives while another is on screen is dropped, not swapped in.
		if (!m_showState)
		{
			m_uiMessage.text = message;
			m_showTween.enabled = true;
			m_hideTween.enabled = false;
			m_showStartTime = Time.realtimeSinceStartup;
			m_showState = true;
		}
	}

	private void Hide()
	{
		m_showTween.enabled = false;
		m_hideTween.enabled = true;
		m_showState = false;
		// Destruction waits 1.2 times the hide tween's duration, so the hide tween can run first.
		Object.Destroy(base.gameObject, m_hideTween.duration * 1.2f);
	}

	private static SystemNoticePopup GetSysNoticePopup()
	{
		BaseFormScene baseFormScene = null;
		UIManager uiManager = Singleton<UIManager>.Instance;
		SceneType nowScene = uiManager.GetNowScene;
		// Only the lobby and the PvP, PvE and survival battle scenes host notices; in other scenes
		// the notice is dropped.
		if (nowScene == SceneType.LobbyNew)
		{
			baseFormScene = uiManager.GetScene<LobbySceneUI>();
		}
		else if (nowScene == SceneType.Pvp || nowScene == SceneType.Pve || nowScene == SceneType.Survival)
		{
			baseFormScene = uiManager.GetScene<BattleSceneUI>();
		}
		if (baseFormScene == null)
		{
			return null;
		}
		SystemNoticePopup systemNoticePopup = baseFormScene.ShowPopUpType<SystemNoticePopup>(EPopUpType.SystemNoticePopup);
		// Returns null when the popup is already displaying a notice, so ShowNotice drops the new
		// one.
		if (systemNoticePopup.showState)
		{
			return null;
		}
		systemNoticePopup.Initialize();
		return systemNoticePopup;
	}

	public static void ShowNotice(bool emergency, SYSTEM_MESSAGE messageCode, List<string> Parameters)
	{
		SystemNoticePopup sysNoticePopup = GetSysNoticePopup();
		if (sysNoticePopup != null)
		{
			sysNoticePopup.DisplayNotice(emergency, messageCode, Parameters);
		}
	}

	public static void ShowNotice(bool emergency, string notice)
	{
		SystemNoticePopup sysNoticePopup = GetSysNoticePopup();
		if (sysNoticePopup != null)
		{
			sysNoticePopup.DisplayNotice(emergency, notice);
		}
	}

	private void OnGUI()
	{
	}
}
