/*
 * Drives the connect scene as a per-frame state machine: Run moves Connect_State from server
 * selection through the patch-list check, the disk-space check, table loading, the patch download
 * and ad setup, and ends at the social login view. Each wait state polls a flag that other code
 * sets. Table data loads in a chain of coroutines (LoadTable, LoadBaseAsset, LoadLoading), and
 * when the chain finishes it sets isTableLoadComplete for Run to see. ServerLoginController holds
 * the device and locale fields and picks the authenticate call for the connected identity
 * provider. It reports lobby connection, authentication, join and withdrawal results through
 * public callbacks that the caller assigns, and the duplicate-connection handler lives from Start
 * to OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 넷 접속을 위한 매니져.
public class NetConnectSceneManager : SceneManager
{
	//=====================================================================================

	private NetConnectSceneManager.Connect_State curState;
	/// <summary>
	/// Only LoadTable sets this, after the whole table coroutine chain finishes; nothing resets it,
	/// so it stays true for the life of this component.
	/// </summary>
	private bool isTableLoadComplete = false;

	private vCertificate certi;

	private NetConnectView netConnectView;
	private SocialConnectView socialConnectView;
	private PermissionPopup permissionPopup;
	
	//=====================================================================================
	
	public NetConnectSceneManager()
	{
	}

	private Connect_State currentState 
	{
		get { return curState; }
		set { curState = value; }
	}

	private void Awake() 
	{
		if (TextTableSystem.Instance != null) 
		{
		}

		Vibration.Init();
	}

	private void Start() 
	{
		// Lobby RPCs run locally when the offline proxy config is enabled and remotely otherwise.
		Singleton<Rpc>.I.CreateLobbyRpcs((UnitySingletonPersistent<OfflineProxyConfig>.I.Enable) ? RpcRemoteType.Local : RpcRemoteType.Remote);
		
		// 서버에서 접속 끊김이 발생했다.
		Singleton<Rpc>.I.authNotiRpcProcessor.OnBattleDisconnectNoti += DisconnectFromDuplicateConnect;
		Singleton<UIManager>.Instance.SceneSelect(SceneType.LoginNetTest);
		UIManager.BaseScene.UICamEnable(true);
		// Starting at ServerSelect skips the Permission state; nothing in this class moves to it.
		currentState = Connect_State.ServerSelect;
		BgmUtil.PlayTitleBgm();
	}

	private void OnDestroy()
	{
		// Removes the handler added in Start, so the singleton Rpc processor no longer calls into
		// this scene manager after it is destroyed.
		Singleton<Rpc>.I.authNotiRpcProcessor.OnBattleDisconnectNoti -= DisconnectFromDuplicateConnect;
	}

	void DisconnectedOk()
	{
	}

	/// <summary>
	/// Takes deltaTime but does not use it. Each Start state makes its request once and moves
	/// straight to its Wait state, so the request is not repeated on later frames. Each Wait state
	/// stays put until PatchManager or the local flag reports done, giving the order ServerSelect,
	/// patch list, disk space, table load, patch download, PatchCompelete, SocialConnect.
	/// </summary>
	public override void Run(float deltaTime) 
	{
		switch (currentState) 
		{

		case Connect_State.Permission:
			OnPermission();
			break;
		case Connect_State.ServerSelect:
			OnServerSelect();
			break;
		case Connect_State.PatchListCheckStart:
			UnitySingletonPersistent<PatchManager>.I.CheckFullBuild();
			curState = Connect_State.PatchListCheckWait;
			break;
		case Connect_State.PatchListCheckWait:
			if (UnitySingletonPersistent<PatchManager>.I.IsPatchFileCheckComplete) 
			{
				currentState = Connect_State.CheckDiskSpaceAndDownloadSubmitStart;
			}
			break;
		case Connect_State.CheckDiskSpaceAndDownloadSubmitStart:
			UnitySingletonPersistent<PatchManager>.I.CheckDiskSpaceForDownload();
			curState = Connect_State.CheckDiskSpaceAndDownloadSubmitWait;
			break;
		case Connect_State.CheckDiskSpaceAndDownloadSubmitWait:
			if (UnitySingletonPersistent<PatchManager>.I.IsDownloadSubmitComplete) 
			{
				currentState = Connect_State.TableLoadStart;
			}
			break;
		// Tables load before the patch download starts, and the download waits for
		// isTableLoadComplete.
		case Connect_State.TableLoadStart:
			OnTableLoad();
			break;
		case Connect_State.TableLoading:
			if (isTableLoadComplete) 
			{
				currentState = Connect_State.PatchDownloadStart;
			}
			break;
		case Connect_State.PatchDownloadStart:
			UnitySingletonPersistent<PatchManager>.I.StartPathDownload();
			curState = Connect_State.PatchDownloadWait;
			break;
		case Connect_State.PatchDownloadWait:
			OnPatchDownloadWait();
			break;
		// Lasts one frame: ad setup runs once, then the machine moves on to the social connect
		// view.
		case Connect_State.PatchCompelete:
			Singleton<AdsManager>.Instance.InitOnStart();
			currentState = Connect_State.SocialConnect;
			break;
		// SocialConnect stays current until OnNextScene sets None, which has no case here, so Run
		// then does nothing.
		case Connect_State.SocialConnect:
			OnSocialConnect();
			break;
		}
	}

	public void OnAppliacationQuit()
	{
		Application.Quit();
	}

	/// <summary>
	/// On the first call, skips straight to ServerSelect if the SDK level is below 23 or the
	/// permission check already passes; otherwise it opens the popup. Later frames poll IsComplate
	/// and close the popup before moving on. Example: SDK 22 never shows the popup.
	/// </summary>
	private void OnPermission()
	{
		if(permissionPopup == null)
		{
			if(AndroidHelper.GetSDKInt() < 23 || AndroidHelper.CheckEnablePermission() == true)
			{
				currentState = Connect_State.ServerSelect;
				return;
			}

			permissionPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.PermissionPopup) as PermissionPopup;
			permissionPopup.Initialize(TextTableSystem.Instance.uiTextMessageTable.data);
		}

		if( permissionPopup.IsComplate == true)
		{
			permissionPopup.OnClose();
			currentState = Connect_State.ServerSelect;
		}
	}
	
	/// <summary>
	/// The view is opened once, and Run calls here every frame until the view reports IsComplate;
	/// the view is then closed and the patch-list check begins.
	/// </summary>
	private void OnServerSelect()
	{
		if( netConnectView == null)
		{
			netConnectView = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.NetConnectView) as NetConnectView;
		}
		
		if(netConnectView.IsComplate == true)
		{
			netConnectView.OnClose();
			currentState = Connect_State.PatchListCheckStart;
		}
	}
	
	/// <summary>
	/// Runs once per entry: it shows the patch loading viewer, starts the table coroutine and
	/// switches to TableLoading so the coroutine is not started twice.
	/// </summary>
	private void OnTableLoad()
	{
		LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Patch);
		StartCoroutine(LoadTable());
		currentState = Connect_State.TableLoading;
	}

	/// <summary>
	/// The loading viewer opened in OnTableLoad stays up through the patch download and closes only
	/// here, once PatchManager reports completion.
	/// </summary>
	private void OnPatchDownloadWait()
	{
		if (UnitySingletonPersistent<PatchManager>.I.IsCompelete)
		{
			LoadingViewerUtil.CloseLoadingViewer();
			currentState = Connect_State.PatchCompelete;
		}
	}

	/// <summary>
	/// Opens the social view once and hands it this manager; this method never changes the state.
	/// </summary>
	private void OnSocialConnect()
	{
		if( socialConnectView == null)
		{
			socialConnectView = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.SocialConnectView) as SocialConnectView;
			socialConnectView.SetSceneManager(this);
		}
	}

	/// <summary>
	/// Ends the machine by setting None after queuing the lobby as the next scene in the Login game
	/// state; PlayerPrefs.Save writes pending preference changes to disk.
	/// </summary>
	public void OnNextScene()
	{
		// 마케팅 로그 - 로그인
		UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.Login);

		UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.LobbyNew);
		UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Login);
		currentState = Connect_State.None;

		PlayerPrefs.Save();
	}

	public override void OnUnhandledException(string log, string stackTrace)
	{
	}


	/// <summary>
	/// Hosts LoadBaseAsset on this component and raises the completion flag only after every nested
	/// step has finished.
	/// </summary>
	IEnumerator LoadTable() 
	{
		yield return StartCoroutine(LoadBaseAsset(this));
		isTableLoadComplete = true;
	}
	
	//기본적인 에셋들을 다운로드받는다.
	public IEnumerator LoadBaseAsset(MonoBehaviour listener)
	{
		// Runs AssetDownloadManager.Init again until it reports Completed, resetting the shared
		// status to zero progress and an empty file name before each attempt, and only then loads
		// the tables; every nested coroutine runs on listener.
		AssetDownloadStatus status = new AssetDownloadStatus();
		do
		{
			status.progress = 0.0f;
			status.fileName = string.Empty;						
			yield return listener.StartCoroutine(UnitySingletonPersistent<AssetDownloadManager>.Instance.Init(listener, status));
		} while (UnitySingletonPersistent<AssetDownloadManager>.Instance.Completed == false);
		
		yield return listener.StartCoroutine(LoadLoading(listener, status));
	}
	
	
	#pragma warning disable 162
	/// <summary>
	/// Runs the table steps in order: check the version, fetch the table info and database, load
	/// the table data, then unload the bundles and collect garbage before the item data is merged
	/// and its dictionary is built.
	/// </summary>
	IEnumerator LoadLoading(MonoBehaviour listener, AssetDownloadStatus status)
	{
		l_TableLoader loader = new l_TableLoader();
		// The verifier list is static, so it is cleared here to drop entries left from an earlier
		// load.
		l_TableLoader.TableVerifiers.Clear();
		
		TextTableSystem.Instance.SetLoadingMessage();		
		
		yield return listener.StartCoroutine(loader.VersionCheck(MigrationConfig.URL_Tableinfo(MigrationConfig.MigrationEnum)));

		//manifest와 textmessage 다운로드
		yield return listener.StartCoroutine(loader.FileLoadTableinfoAndDatabase(listener, MigrationConfig.URL_Tableinfo(MigrationConfig.MigrationEnum)));
		TextTableSystem.Instance.SetLoadingMessage();	
		//테이블 다운로드
		yield return listener.StartCoroutine(loader.LoadTableData());
		TextTableSystem.Instance.SetLoadingMessage();	
			
		loader.UnLoadAssetBundles();
		System.GC.Collect ();

		l_Item.IntegrateData();
		l_Item.LoadDictionary();
	}
	#pragma warning restore 162

	/// <summary>
	/// Uses UI message 1 as the text unless msg is non-empty; for example, null or an empty string
	/// keeps the default. The actions are GameExit and TryReconnect, and messages 3 and 2 are
	/// passed as the other labels.
	/// </summary>
	public Popup_ReconnectPopup ShowReconnectPopup(string msg = null)
	{
		string showMsg = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(1);

		if(StringUtilEx.IsNullOrEmpty(msg) == false)
			showMsg = msg;

		Popup_ReconnectPopup reconnectPopup = LoadingViewerUtil.ShowReconnect(false);
		reconnectPopup.SetAction(new EventDelegate(GameExit), new EventDelegate(TryReconnect));
		reconnectPopup.SetLabelMessage(showMsg, TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(3), TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(2));
		return reconnectPopup;
	}

	/// <summary>
	/// Handles the server's battle-disconnect notice: it leaves the auth session and, in the Leave
	/// callback, shows the duplicate-access popup whatever error the callback receives.
	/// </summary>
	public void DisconnectFromDuplicateConnect()
	{
		// 중복 로그인 이라고 팝업 나와야함.
		Singleton<Rpc>.I.AuthRpc.Leave(
			(e) => {
			RpcExceptionHandling.ShowCommonPopup(new Hwal2Exception{ErrorCode = ContentsErrorCode.DuplicationAccess}, null);
			return;
		});
	}

	private void TryReconnect()
	{
		// Reconnecting restarts the whole application instead of retrying the connection in place.
		NetworkExceptionPolicyUtil.RestartApplication();
	}
	
	private void GameExit()
	{
		FmodAudioController.Instance.StopAllSound(false);
		Application.Quit();
	}

	/// <summary>
	/// None, CheckingEmulator and ApplicationQuit have no case in Run, so any of them leaves Run
	/// idle.
	/// </summary>
	private enum Connect_State
	{
		None = 0,
		Permission = 1,
		ServerSelect = 2,
		PatchListCheckStart = 3,
		PatchListCheckWait = 4,
		CheckDiskSpaceAndDownloadSubmitStart = 5,
		CheckDiskSpaceAndDownloadSubmitWait = 6,
		TableLoadStart = 7,
		TableLoading = 8,
		CheckingEmulator = 9,
		PatchDownloadStart = 10,
		PatchDownloadWait = 11,
		PatchCompelete = 12,
		SocialConnect = 13,
		ApplicationQuit = 14,
	}
}

/// <summary>
/// Expects ServerLogin to run before LoginSelectControll, because the login methods send the
/// country, language, push token and device fields that only DefaultInfoSetting fills. Until then
/// those strings are null.
/// </summary>
public class ServerLoginController : MonoBehaviour
{
	private const float limitDelayTime = 60f;
	
	public System.Action<Exception> FailServerLoginCallback;
	public System.Action SuccessServerLoginCallback;
	
	public System.Action<Exception> FailAuthenticateCallback;
	public System.Action SuccessAuthenticateCallback;
	
	public System.Action<Exception> FailJoinCallback;
	public System.Action SuccessJoinCallback;
	
	/// <summary>
	/// After the ok path runs once, WithdrawalUserOkCallback and WithdrawalUserCancelCallback are
	/// dropped together.
	/// </summary>
	public Action<Exception> WithdrawalUserFailCallback;
	public Action WithdrawalUserOkCallback;
	public Action WithdrawalUserCancelCallback;
	
	private string country;
	private string language;
	private string pushToken;
	private string osVersion;
	private string deviceModel;
	private OSType osType;
	private MarketType market;
	private MarketType marketFor433;
	
	public void ServerLogin()
	{
		DefaultInfoSetting();
		ConnectLobbyServer();
	}
	
	public void LoginSelectControll()
	{
		// Registers these on the static helper before LoginControll, so every provider's
		// authentication reports back here. Success checks for a pending withdrawal, and failure
		// goes through AuthenticateFailResult.
		AuthRpcHelper.AuthenticateSuccessCallback = CheckWithdrawalUser;
		AuthRpcHelper.AuthenticateFailCallback = AuthenticateFailResult;
		LoginControll();
	}

	/// <summary>
	/// Asks whether the account from the most recent certificate is withdrawing. An error goes to
	/// the fail callback, false runs the ok callback once and clears it, and true shows the
	/// cancel-withdrawal popup wired to WithdrawalCancel and the caller's cancel callback.
	/// </summary>
	public void CheckWithdrawalUser()
	{
		AuthRpcHelper.IsWithdrawalUser(Cache.Me.recentCertificate.AccountId,
		                                  (result, e)=>
		{
			if ( null != e )
			{
				Debug.Log(e.Message);
				if(null != WithdrawalUserFailCallback)
					WithdrawalUserFailCallback(e);
				return;
			}
			
			if(!result)
			{
				if(null != WithdrawalUserOkCallback)
				{
					WithdrawalUserOkCallback(); 
					WithdrawalUserOkCallback = null;
					WithdrawalUserCancelCallback = null;
				}

				return; 
			}

			ShowCancelWithdrawalPopup(WithdrawalCancel,WithdrawalUserCancelCallback);
		});
	}
	
	/// <summary>
	/// Cancels the withdrawal for the same account. On success, the confirmation popup's ok sends
	/// the game to the CI scene rather than calling the ok callback.
	/// </summary>
	void WithdrawalCancel()
	{
		AuthRpcHelper.CacelWithdrawal(Cache.Me.recentCertificate.AccountId,
		                              (e )=>
		{
			if ( null != e )
			{
				Debug.Log(e.Message);
				if(null != WithdrawalUserFailCallback)
					WithdrawalUserFailCallback(e);
				return;
			}

			ShowCancelWithdrawalOkPopUp();
		});

	}
	
	/// <summary>
	/// Dispatches on the connected provider. Both Kakao codes share one path, and any other code
	/// sends no request, so neither auth callback fires from here.
	/// </summary>
	private void LoginControll()
	{
		var social = UnitySingletonPersistent<SocialManager>.I;
		switch (social.GetConnectIdpType()) {
		case LoginCode.GameCenter:
			GamecenterLogin();
			break;
		case LoginCode.GooglePlay:
			GoogleLogin();
			break;
		case LoginCode.Kakao:
		case LoginCode.KakaoGuest:
			KakaoLogin();
			break;
		case LoginCode.China:
			ChinaLogin();
			break;
		case LoginCode.Guest:
			GuestLogin();
			break;
		case LoginCode.Facebook:
			FacebookLogin();
			break;
		}
	}
	
	private void ConnectLobbyServer()
	{
		// If already connected, reports success at once, with no loading view and no change to the
		// ping flag.
		bool isConnected = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected;
		if(isConnected == true)
		{
			if(null != SuccessServerLoginCallback)
				SuccessServerLoginCallback();
			return;
		}
		
		Singleton<UIManager>.I.ShowLoadingView(false);
		
		PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.RequestConnectToLobby( (connected) => 
		                               {
			Singleton<UIManager>.I.HideLoadingView();
			if(connected == false)
			{
				// A refused connection reports failure with a null exception, so handlers must not
				// assume an exception is present.
				if(null != FailServerLoginCallback)
					FailServerLoginCallback(null);
			}
			else
			{
				// ping 체크
				// 로비서버만 체크: LobbyServerConnectTest() 에서 자신의 존재 여부 체크
				if(UnitySingleton<PingCheck>.ExistInstance() == true) UnitySingleton<PingCheck>.I.doLobbypingcheck = true;
				if(null != SuccessServerLoginCallback)
					SuccessServerLoginCallback();
			}
		});
	}
	
	/// <summary>
	/// Takes locale from OptionInfo and the OS version, device model and push token from the
	/// device; OS type and market are fixed values here.
	/// </summary>
	void DefaultInfoSetting()
	{
		country = Singleton<OptionInfo>.I.Country;
		language = Singleton<OptionInfo>.I.Language;
		
		osType = OSType.Android;
		market = MarketType.Google;
		
		osVersion = SystemInfo.operatingSystem;
		deviceModel = SystemInfo.deviceModel; 
		pushToken = AndroidHelper.GetGCMToken ();;
	}
	
	
	private void GuestLogin()
	{
		// Each login first stores the provider's player id in Cache.Status.Ppid, then sends the
		// matching authenticate request with the fields from DefaultInfoSetting.
		Cache.Status.Ppid = UnitySingletonPersistent<SocialManager>.I.GetID(LoginCode.Guest);
		AuthRpcHelper.GuestAuthenticate(Cache.Status.Ppid, country, pushToken, language, osType, market, osVersion, deviceModel);
	}
	
	private void KakaoLogin()
	{
		string accessToken = UnitySingletonPersistent<SocialManager>.I.GetAccessToken(false);
		string kakaoUserId = UnitySingletonPersistent<SocialManager>.I.GetKakaoUserId();
		Cache.Status.Ppid = kakaoUserId;
		AuthRpcHelper.KakaoAuthenticate(kakaoUserId,
		                                 accessToken,
		                                 country,
		                                 pushToken,
		                                 language,
		                                 osType,
		                                 market,
		                                 osVersion,
		                                 deviceModel);
	}
	

	
	
	private void GoogleLogin()
	{
		string googleId = UnitySingletonPersistent<SocialManager>.I.GetID(LoginCode.GooglePlay);
		
		Cache.Status.Ppid = googleId;
		
		// This request sends an empty second argument and no OS type, unlike GuestLogin,
		// KakaoLogin and FacebookLogin.
		AuthRpcHelper.GooglePlayAuthenticate(googleId,
		                                      string.Empty,
		                                      country,
		                                      pushToken,
		                                      language,
		                                      market,
		                                      osVersion,
		                                      deviceModel);
	}
	
	private void GamecenterLogin()
	{
		GameCenterVerification gameCenterVerification = IOSHelper.GameCenterVerificationResult;
		
		Cache.Status.Ppid = gameCenterVerification.playerID;
		
		// Sends the signed verification data plus the phone locale and push token read at this
		// moment, not the country and pushToken fields.
		AuthRpcHelper.IOSGameCenterAuthenticate(gameCenterVerification.playerID,
		                                         gameCenterVerification.publicKeyUrl,
		                                         gameCenterVerification.bundleID,
		                                         gameCenterVerification.signature,
		                                         gameCenterVerification.salt,
		                                         gameCenterVerification.timestamp,
												IOSHelper.GetPhoneLocale(),
												IOSHelper.GetPushToken (),
		                                         language,
		                                         market,
		                                         osVersion,
		                                         deviceModel);
	}
	
	private void FacebookLogin()
	{
		string id = UnitySingletonPersistent<SocialManager>.I.GetID(LoginCode.Facebook);
		string accessToken = UnitySingletonPersistent<SocialManager>.I.GetAccessToken(true);
		
		Cache.Status.Ppid = id;
		
		AuthRpcHelper.FacebookAuthenticate(id,
		                                    accessToken,
		                                    country,
		                                    pushToken,
		                                    language,
		                                    osType,
		                                    market,
		                                    osVersion,
		                                    deviceModel);
	}

	private void ChinaLogin()
	{
		U8LoginResult data = UnitySingletonPersistent<SocialManager>.I.GetChinaLoginData();

		Cache.Status.Ppid = data.userID;

		// Ppid takes userID, while the request also sends sdkUserID, the token and the app bundle
		// identifier.
		AuthRpcHelper.ChinaAuthenticate(data.sdkUserID,
		                                 data.userID,
		                                 data.token,
		                                 country,
		                                 pushToken,
		                                 language,
		                                 osType,
		                                 market,
		                                 osVersion,
		                                 deviceModel,
		                                 Application.bundleIdentifier);
	}

	/// <summary>
	/// Joins with the recent certificate's account id and token, the device identifier and the
	/// current UTC time in ticks; results go to JoinSuccessResult or JoinFailResult.
	/// </summary>
	public void ServerJoin()
	{
		AuthRpcHelper.JoinSuccessCallback = JoinSuccessResult;
		AuthRpcHelper.JoinFailCallback = JoinFailResult;
		
		AuthRpcHelper.Join(Cache.Me.recentCertificate.AccountId, 
		                   SystemInfo.deviceUniqueIdentifier,
		                   Cache.Me.recentCertificate.Token,
		                   country,
		                   DateTime.UtcNow.Ticks,
		                   language);
	}
	
	private void ShowCancelWithdrawalPopup(System.Action okCallback, System.Action cancelCallback)
	{
		// The cancel callback is passed before the ok callback; the text comes from local UI
		// strings 1187 and 1188.
		Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(1187), 
		                                             LocalSwitch.GetLocalUIString(1188),
		                                             E_BUTTONSTYLE.BUTTON_WITHDRAWAL,
		                                             E_LABELSTYLE.LABEL_ONLY,
		                                             cancelCallback,
		                                             okCallback);
	}
	
	private void ShowCancelWithdrawalOkPopUp()
	{
		Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(1190), 
		                                             LocalSwitch.GetLocalUIString(1191),
		                                             E_BUTTONSTYLE.BUTTON_OKONLY,
		                                             E_LABELSTYLE.LABEL_ONLY,
		                          					() => 
		                          					{
			UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.CI);
		}, null);

	}
	
	/// <summary>
	/// Returns true only for a Hwal2Exception with NeedAppUpdate and a non-empty Why, which is used
	/// as the store URL. The popup's ok then opens that URL, and its cancel calls
	/// FailAuthenticateCallback. Example: NeedAppUpdate with an empty Why returns false, so the
	/// caller reports the failure directly.
	/// </summary>
	private bool NeedAppUpdate(Exception e)
	{
		Hwal2Exception hwal2Exception = e as Hwal2Exception;
		if(hwal2Exception == null) return false;
		
		if(hwal2Exception.ErrorCode == ContentsErrorCode.NeedAppUpdate)
		{
			string marketurl = hwal2Exception.Why;
			if(string.IsNullOrEmpty(marketurl)) return false;
			
			ErrorMessage errorMessage = LocalSwitch.GetLocalErrorMessage(hwal2Exception.ErrorCode);
			
			Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, () => {
				Application.OpenURL(marketurl);
			},
			() => {
				if(null != FailAuthenticateCallback)
					FailAuthenticateCallback(e);
			});
			
			popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errorMessage.Text);
			popup.SetTitleLabel(errorMessage.TitleText);
			
			return true;
		}
		return false;
	}
	
	private void AuthenticateFailResult(Exception e)
	{
		ShowErrorDebugLog(e);
		
		UserBan.CheckBan(e);
		
		// When the update popup is shown, the failure callback waits for its cancel button instead
		// of being called here as well.
		if(NeedAppUpdate(e)) return;
		
		if(null != FailAuthenticateCallback)
			FailAuthenticateCallback(e);
	}
	
	private void JoinSuccessResult(vJoin result)
	{
		// Runs the join success callback once and then clears it; the fail callback is kept.
		if(null != SuccessJoinCallback)
		{
			SuccessJoinCallback();
			SuccessJoinCallback = null; 
		}
	}
	
	private void JoinFailResult(Exception e)
	{
		ShowErrorDebugLog(e);
		if(null != FailJoinCallback)
			FailJoinCallback(e);
	}
	
	private void ShowErrorDebugLog(Exception e)
	{
		// A Hwal2Exception logs its code and reason; any other exception logs its message and
		// source.
		Hwal2Exception hwal2Exception = e as Hwal2Exception;
		
		if(hwal2Exception != null)
			Debug.Log(hwal2Exception.ErrorCode + " : " + hwal2Exception.Why);
		else
			Debug.Log(e.Message + " : " + e.Source);
	}
	
	
	/// <summary>
	/// Resets every public callback; the static AuthRpcHelper callbacks set in LoginSelectControll
	/// and ServerJoin are left as they are.
	/// </summary>
	public void ClearCallback()
	{
		FailServerLoginCallback = null;
		SuccessServerLoginCallback = null;
		
		FailAuthenticateCallback = null;
		SuccessAuthenticateCallback = null;
		
		FailJoinCallback = null;
		SuccessJoinCallback = null;
		
		WithdrawalUserFailCallback = null;
		WithdrawalUserOkCallback = null;
		WithdrawalUserCancelCallback = null;
	}
	
}
