/*
 * Dialog that shows the terms and privacy pages in two web views placed over the Terms and
 * Agreement panels, and records the player's consent. In the LobbyNew scene, AgreementPopupSetting
 * shows the pages. Elsewhere, without stored consent, it shows them when OptionInfo reports
 * IsKorea and otherwise records consent at once; with consent already stored it just closes. Show
 * must run first so the web views exist before the pages load. AgreementButton hides everything,
 * then either closes or shows a dated toast whose callback records consent.
 */
using System;
using UnityEngine;

public class LoginAgreement : BaseDialog
{
	private const string termsKey = "Terms";

	private const string privacyKey = "Privacy";

	[SerializeField]
	private GameObject TermsSprite;

	[SerializeField]
	private GameObject AgreementSprite;

	[SerializeField]
	private SimpleToastPopup SimpleToast;

	[SerializeField]
	private GameObject TitleLabel;

	[SerializeField]
	private GameObject Button;

	[SerializeField]
	private GameObject BGSprite;

	[SerializeField]
	private UILabel ButtonLabel;

	[SerializeField]
	private RectTransform TermsSample;

	public UIPanel Terms;

	public UIPanel Agreement;

	/// <summary>
	/// Set by the first accepted press so that later taps do nothing.
	/// </summary>
	private bool buttonLock;

	/// <summary>
	/// Set only after AgreementUDWDownload has placed the pages; presses before that are ignored.
	/// </summary>
	private bool readyOk;

	private bool isLobby;

	private string termsUrl;

	private string privacyUrl;

	/// <summary>
	/// Called from OnClose, so every path that ends the dialog, OnAgreement included, reaches it.
	/// </summary>
	private Action _endCallback;

	private WebViewObject _webViewObjectLeft;

	private WebViewObject _webViewObjectRight;

	public override EPopUpType Type => EPopUpType.LoginAgreement;

	public override void Show()
	{
		base.Show();
		AddWebViewComponent();
	}

	public override void OnClose()
	{
		base.OnHide();
		if (_endCallback != null)
		{
			_endCallback();
		}
	}

	/// <summary>
	/// Back is ignored, so the dialog ends only through its button or the setup path.
	/// </summary>
	public override void OnBack()
	{
	}

	public void AgreementPopupSetting(Action endCallback = null)
	{
		bool showAgreement = l_SystemVariable.GetData<int>("ShowAgreement") == 1;
		_endCallback = endCallback;
		buttonLock = false;
		readyOk = false;
		isLobby = ((Singleton<UIManager>.I.GetNowScene == SceneType.LobbyNew) ? true : false);
		showAgreement = true;
		if (isLobby && showAgreement)
		{
			AgreementUDWDownload();
		}
		else if (!GetAgreement() && showAgreement)
		{
			if (Singleton<OptionInfo>.I.IsKorea)
			{
				AgreementUDWDownload();
			}
			else
			{
				OnAgreement();
			}
		}
		else
		{
			OnClose();
		}
	}

	/// <summary>
	/// Each web view is created once and reused by later Show calls. Messages from page scripts are
	/// only logged.
	/// </summary>
	private void AddWebViewComponent()
	{
		if (_webViewObjectLeft == null)
		{
			_webViewObjectLeft = new GameObject("WebViewObjectLeft").AddComponent<WebViewObject>();
			_webViewObjectLeft.Init(delegate(string msg)
			{
				Debug.Log($"CallFromJS[{msg}]");
			}, enableWKWebView: true, "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53");
		}
		if (_webViewObjectRight == null)
		{
			_webViewObjectRight = new GameObject("WebViewObjectRight").AddComponent<WebViewObject>();
			_webViewObjectRight.Init(delegate(string msg)
			{
				Debug.Log($"CallFromJS[{msg}]");
			}, enableWKWebView: true, "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53");
		}
	}

	private void AgreementUDWDownload()
	{
		SetUIActive(active: true);
		SimpleToast.gameObject.SetActive(value: false);
		Camera uICam = UIManager.BaseScene.UICam;
		if (isLobby)
		{
			ButtonLabel.text = LocalSwitch.GetLocalUIString(12);
		}
		else
		{
			ButtonLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(6);
		}
		// Any exception while placing or loading the pages is swallowed, and readyOk is still set
		// afterward, so the button works even when a web view failed.
		try
		{
			Vector2 leftPos = default(Vector2);
			Vector2 leftSize = default(Vector2);
			UnityExtensions.GetWebViewWindwosSizeForPanel(Terms, UIManager.BaseScene.UICam, ref leftPos, ref leftSize);
			_webViewObjectLeft.LoadURL(AppConfig.GetTermsURL());
			_webViewObjectLeft.SetVisibility(visibility: true);
			_webViewObjectLeft.SetMargins((int)leftSize.x, (int)leftSize.y, (int)leftPos.x, (int)leftPos.y);
			Vector2 rightPos = default(Vector2);
			Vector2 rightSize = default(Vector2);
			UnityExtensions.GetWebViewWindwosSizeForPanel(Agreement, UIManager.BaseScene.UICam, ref rightPos, ref rightSize);
			_webViewObjectRight.LoadURL(AppConfig.GetPrivacyURL());
			_webViewObjectRight.SetVisibility(visibility: true);
			_webViewObjectRight.SetMargins((int)rightSize.x, (int)rightSize.y, (int)rightPos.x, (int)rightPos.y);
		}
		catch (Exception)
		{
		}
		readyOk = true;
	}

	/// <summary>
	/// Consent is stored in PlayerPrefs under Agreement as 1 or 0. A missing key reads as 0, which
	/// means not agreed.
	/// </summary>
	public static bool GetAgreement()
	{
		return PlayerPrefs.GetInt("Agreement", 0) == 1;
	}

	public static void SetAgreement(bool acreement)
	{
		PlayerPrefs.SetInt("Agreement", acreement ? 1 : 0);
	}

	/// <summary>
	/// Only touches objects whose active state differs from the requested one.
	/// </summary>
	private void SetUIActive(bool active)
	{
		if (BGSprite.activeSelf != active)
		{
			BGSprite.SetActive(active);
		}
		if (Button.activeSelf != active)
		{
			Button.SetActive(active);
		}
		if (TitleLabel.activeSelf != active)
		{
			TitleLabel.SetActive(active);
		}
		if (TermsSprite.activeSelf != active)
		{
			TermsSprite.SetActive(active);
		}
		if (AgreementSprite.activeSelf != active)
		{
			AgreementSprite.SetActive(active);
		}
	}

	/// <summary>
	/// Outside the lobby, consent is not stored here: the toast's callback, OnAgreement, stores it
	/// and closes. In the lobby the dialog closes without storing anything.
	/// </summary>
	public void AgreementButton()
	{
		if (!readyOk)
		{
			return;
		}
		if (!buttonLock)
		{
			buttonLock = true;
			SetUIActive(active: false);
			if (_webViewObjectLeft != null)
			{
				_webViewObjectLeft.SetVisibility(visibility: false);
			}
			if (_webViewObjectRight != null)
			{
				_webViewObjectRight.SetVisibility(visibility: false);
			}
			if (!isLobby)
			{
				DateTime now = DateTime.Now;
				// Month and day are padded to two digits before being put into the message with
				// the year, so month 3 becomes "03" while 11 stays "11".
				string month = (now.Month < 10) ? ("0" + now.Month) : now.Month.ToString();
				string day = (now.Day < 10) ? ("0" + now.Day) : now.Day.ToString();
				string localMessage = StringUtilEx.Replace(LocalSwitch.GetLocalUIString(751), new
				{
					Year = now.Year,
					Month = month,
					Day = day
				});
				SimpleToast.gameObject.SetActive(value: true);
				SimpleToast.Initialize(localMessage, OnAgreement, 2300);
				FmodAudioController.Instance.playOneShot("UI", "UI_ToastPop");
			}
			else
			{
				OnClose();
			}
		}
	}

	public void OnAgreement()
	{
		// Besides storing consent, this turns on both push options and saves OptionInfo before
		// closing.
		PlayerPrefs.SetInt("Agreement", 1);
		Singleton<OptionInfo>.I.Push = 1;
		Singleton<OptionInfo>.I.NightPush = 1;
		Singleton<OptionInfo>.I.Save(true, false);
		OnClose();
	}
}
