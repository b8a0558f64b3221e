/*
 * Wraps the account and login calls on the auth RPC service. Most methods show the loading view,
 * send the request through the shared Rpc singleton, and hide the view when the reply arrives.
 * They then either update the shared Cache or hand the result to a callback from the caller. The
 * platform authenticate methods all end in AthenticateResult, which stores the account id, token
 * and country. Join then loads the account with its players, costumes and items, and SelectPlayer
 * or CreatePlayer build the per-player state on top of that. The static callback fields are
 * one-shot, so callers must assign them before starting an authenticate or Join call, because they
 * are reset once the reply is handled.
 */
using System;
using System.Collections.Generic;
using static PELVEDEX.Hwal2.Net.NetHwal2;
using PELVEDEX.Hwal2.Net;
using PresetDataHelp;
using UnityEngine;

public static class AuthRpcHelper {
    /// <summary>
    /// Set to true only by a successful Join and back to false when Leave's reply arrives, whatever
    /// its outcome; ReJoin does not change it.
    /// </summary>
    public static bool IsJoin { get; private set; }
    /// <summary>
    /// Read and then reset by AthenticateResult after every authenticate reply, success or failure,
    /// so each new authenticate attempt needs its callbacks assigned again beforehand.
    /// </summary>
    public static Action<Exception> AuthenticateFailCallback = null;
    /// <summary>
    /// Used only by Join and reset to null after each Join reply; ReJoin takes its callback as a
    /// parameter and ignores these fields.
    /// </summary>
    public static Action<vJoin> JoinSuccessCallback = null;
    public static Action<Exception> JoinFailCallback = null;
    public static Action AuthenticateSuccessCallback = null;
    /// <summary>
    /// The patch version from PatchManager, formatted by RpcVersion.MakeVersion, is sent with this
    /// and every other authenticate request; the reply certificate goes to AthenticateResult with
    /// the country given here.
    /// </summary>
    public static void GuestAuthenticate(string uid, string country, string gcmToken, string language, OSType osType, MarketType market, string osVer = "", string deviceModel = "") {
        Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.GuestAuthenticate(uid, country, gcmToken, language, osType, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    public static void GooglePlayAuthenticate(string googleId, string googleToken, string country, string gcmToken, string language, MarketType market, string osVer = "", string deviceModel = "") {
        Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.GooglePlayAuthenticate(googleId, googleToken, country, gcmToken, language, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    public static void FacebookAuthenticate(string facebookId, string facebookToken, string country, string gcmToken, string language, OSType osType, MarketType market, string osVer = "", string deviceModel = "") {
        Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.FacebookAuthenticate(facebookId, facebookToken, country, gcmToken, language, osType, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    public static void IOSGameCenterAuthenticate(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer = "", string deviceModel = "") {
        Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.IOSGameCenterAuthenticate(gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, country, pushToken, language, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    public static void KakaoAuthenticate(string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer = "", string deviceModel = "") {
         Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.KakaoAuthenticate(kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    /// <summary>
    /// The China reply is not a vCertificate, so on success one is built from its AccountId and
    /// Token; on error cert stays null and AthenticateResult only reports the exception.
    /// </summary>
    public static void ChinaAuthenticate(string id, string serverid, string authtoken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string bundleid) {
        Singleton<UIManager>.I.ShowLoadingView();
        string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
        Singleton<Rpc>.I.AuthRpc.ChinaAuthenticateEx(id, serverid, authtoken, country, pushToken, language, osType, market, osVer, deviceModel, ver, bundleid, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            vCertificate cert = null;
            if (e == null) {
                cert = new vCertificate();
                cert.AccountId = result.AccountId;
                cert.Token = result.Token;
            }
            // The result may be null when the call failed, so Cbtnames is read only after a null
            // check.
            AthenticateResult(country, cert, e, result == null ? null : result.Cbtnames);
        });
    }

    public static void IdpAuthenticateWithKakao(string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer = "", string deviceModel = "") {
        Singleton<UIManager>.I.ShowLoadingView();
		string ver = RpcVersion.MakeVersion(UnitySingletonPersistent<PatchManager>.I.Version);
		Singleton<Rpc>.I.AuthRpc.IdpAuthenticateWithKakao(IdpId,platformType,kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, ver, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            AthenticateResult(country, result, e);
        });
    }

    /// <summary>
    /// Passes the ban lookup straight back to the caller without touching the cache.
    /// </summary>
    public static void IsBan(PlatformType platformType, string platformId, Action<vBanned, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.IsBan(platformType, platformId, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(result, e);
        });
    }

    /// <summary>
    /// On success, fills the account part of the cache, marks the session as joined, and runs the
    /// one-shot JoinSuccessCallback before the lobby state, SDK data and push settings are updated.
    /// </summary>
    public static void Join(long accountId, string deviceId, string token, string country, long timestamp, string language) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.Join(accountId, deviceId, token, country, timestamp, language, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            if (e == null) {
                // Success
                IsJoin = true;
                Cache.Me.Account = result.Account;
                Cache.Me.ListPlayer = result.Players;
                Cache.Me.ListPlayerCostume = result.Costumes;
                Cache.Me.ListPlayerItem = result.Items;
                Cache.Me.popupMessageId = result.Popup;
                Cache.Me.popupMessageParam = result.Popupparams;

                // A null or empty player list means the account has no character yet, so
                // IsCreatePlayer is set; otherwise it is cleared.
                if (result.Players == null || result.Players.Count == 0) {
                    Cache.Status.IsCreatePlayer = true;
                }
                else {
                    Cache.Status.IsCreatePlayer = false;
                }              

                if (JoinSuccessCallback != null) { JoinSuccessCallback(result); }
                LeptonController.SetLobbyConnectionState(LobbyConnectionState.Joined, e);
                U8SDKInterface.Instance.SubmitGameData(1); //회원정보 submit
                XigncodeHelper.SetXigncodeUserInfo(result.Account.AccountId.ToString());

				// Sends the push options saved in OptionInfo with no callback, so its result is
				// not checked here.
				PushSetting();
            }
            else {
                if (JoinFailCallback != null) { JoinFailCallback(e); }
            }

            // Resetting both fields after either branch makes the callbacks one-shot, as with the
            // authenticate callbacks.
            JoinSuccessCallback = null;
            JoinFailCallback = null;
        });
    }

	/// <summary>
	/// Sends the same Join request but refreshes only the popup fields; the account and player
	/// cache, IsJoin and the static callbacks are left alone. The lobby state is set to Joined even
	/// on error, with the exception passed along, and only after the caller's callback has run.
	/// </summary>
	public static void ReJoin(long accountId, string deviceId, string token, string country, long timestamp, string language, Action<vJoin, Exception> JoinCallback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.Join(accountId, deviceId, token, country, timestamp, language, (result, e) => {
			Singleton<UIManager>.I.HideLoadingView();
            // A failed call can give a null result, so the popup fields are kept unchanged in that
            // case.
            if (result != null) {
                Cache.Me.popupMessageId = result.Popup;
                Cache.Me.popupMessageParam = result.Popupparams;
            }
            JoinCallback(result, e);
			LeptonController.SetLobbyConnectionState(LobbyConnectionState.Joined, e);
		});
	}	

	/// <summary>
	/// Unlike SelectPlayer, this discards the reply and does not rebuild any cached player state;
	/// it reports only the exception, then updates the lobby state.
	/// </summary>
	public static void ReSelectPlayer(long playerId, Action<Exception> callback){
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.SelectPlayer(playerId, (result, e) => {
			Singleton<UIManager>.I.HideLoadingView();
			callback(e);
			LeptonController.SetLobbyConnectionState(LobbyConnectionState.PlayerSelected, e);
		});
	}

    /// <summary>
    /// The caller sees the result first, and the lobby state moves to PlayerSelected only when
    /// there was no error.
    /// </summary>
    public static void Restore(long accountId, string deviceModel,string token, string country, long timestamp, string language, string a_ver, string a_bundleid, Action<vRestore, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.Restore(accountId, deviceModel, token, country, timestamp, language, a_ver, a_bundleid, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(result, e);
            if(e == null) {  //after success restore reselect player
                LeptonController.SetLobbyConnectionState(LobbyConnectionState.PlayerSelected, e);
            }
        });
    }

    /// <summary>
    /// Returns without calling the callback if no Join has succeeded. Any battle server connection
    /// is dropped before the leave request is sent.
    /// </summary>
    public static void Leave(Action<Exception> callback) {
        if(IsJoin == false) return;
        Singleton<UIManager>.I.ShowLoadingView();
        if (LeptonController.BattleConnected) {
            LeptonController.DisconnectGameServer();
        }
        Singleton<Rpc>.I.AuthRpc.Leave((e) => {
            Singleton<UIManager>.I.HideLoadingView();
            // IsJoin is cleared even when the leave request returns an error.
            IsJoin = false;
            if(callback!=null) {
                callback(e);
            }
        });
    }

    /// <summary>
    /// ControlTower is cleared before the request, so it stays null after a failed call and is only
    /// rebuilt from ControlJson on success.
    /// </summary>
    public static void SelectPlayer(long playerId, Action<SelectPlayerResult, Exception> callback) {
        Cache.ControlTower = null;
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.SelectPlayer(playerId, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            if (e == null) {
                // The store manager is told about the login only if it exists.
                if (!UnitySingletonPersistent<GameManager>.Instance.IsNullStoreMgr) {
                    UnitySingletonPersistent<GameManager>.Instance.StoreMgr.OnLoginPlayer();
                }

                Cache.SetControlTower(result.ControlJson);

				// Resets state left over from any previously selected player: rival rank, stage
				// chapter info via ClearData, time boxes and the cached rival ranking.
				Cache.Me.BeforeRivalRank = 0;
				Cache.Status.IsCreatePlayer = false;
				Cache.Me.Account.LastPlayerId = playerId;
				ClearData();
				Cache.Me.ListTimeBox.Clear();
                Cache.Me.SkillBookInfo = result.SkillBook;
                // The page count is taken from the returned skill book, so a book with 3 pages
                // gives TotalSkillPages 3; this reads through SelectedPlayer, which must already
                // be set.
                Cache.Me.SelectedPlayer.TotalSkillPages = result.SkillBook.Pages.Count;
                Cache.Me.SelectPresetPage = result.SkillBook.SelectedPage;
                Cache.Me.LastClearStage = result.LastStage;
				Cache.Me.CachedRivalRankingInfo = null;
				
				// Preset and quest data are set up only after the skill book and selected preset
				// page above are stored in the cache.
				PresetDataHelper.InitStatData();
				PresetDataHelper.RefreshPresetDic();
				QuestHelper.InitializeQuestHelper();

				U8SDKInterface.Instance.SubmitGameData(3);

                /*TD*/
                TalkingDataUtil.SetTDAccount(playerId);
                TalkingDataUtil.SetTDAccountName(Cache.Me.SelectedPlayer.PlayerName);
                TalkingDataUtil.SetTDLevel(Cache.Me.SelectedPlayer.Level);
                TalkingDataUtil.SetTDGameServer(MigrationConfig.MigrationEnum);
                TalkingDataUtil.SetTDAccountType(TalkingDataUtil.TDAccountType.TDAccountAnonymous);
            }
            // The callback runs for both success and failure, and the lobby state update
            // afterwards carries the exception.
            callback(result, e);
			LeptonController.SetLobbyConnectionState(LobbyConnectionState.PlayerSelected, e);
		});
    }

    /// <summary>
    /// On success, the new player and costume are appended to the cached lists, which are created
    /// if they were null. The item list is replaced as a whole, and the new player becomes the
    /// account's last player.
    /// </summary>
    public static void CreatePlayer(BodyType bodyType, string playerName, Action<vPlayer, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.CreatePlayer(bodyType, playerName, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            if (e == null) {
                Cache.Status.IsCreatePlayer = false;
                Cache.Me.ListPlayer = AddToList(Cache.Me.ListPlayer, result.Player);
                Cache.Me.ListPlayerCostume = AddToList(Cache.Me.ListPlayerCostume, result.Costume);
                Cache.Me.ListPlayerItem = result.Items;
                Cache.Me.Account.LastPlayerId = result.Player.PlayerId;
                Cache.Status.IsCreatePlayer = false;

                // Counts one level-gain achievement for the new character.
                AchievementUtil.IncreaseAchievementCount(AchievementCode.GetLevel, 1);

                QuestHelper.InitializeQuestHelper();
                U8SDKInterface.Instance.SubmitGameData(2);// player creation

                ClearData();
            }

            callback(result, e);
        });
    }

    public static void NameAutoGenerated(Action<string, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.NameAutoGenerated((r, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(r, e);
        });
    }

    /// <summary>
    /// Runs without the loading view, so frequent pings do not block the screen.
    /// </summary>
    public static void Ping(DateTime time, Action<DateTime, Exception> callback) {
		Singleton<Rpc>.I.AuthRpc.Ping(time, (r, e) => {
            callback(r, e);
        });
    }

    /// <summary>
    /// Sends the ping with no callback and no loading view.
    /// </summary>
    public static void PingEx(long binarytime, int rtt) {
        Singleton<Rpc>.Instance.AuthRpc.PingEx(binarytime, rtt);
    }


    /// <summary>
    /// This and the withdrawal, coupon and tutorial methods below only pass the reply through to
    /// the caller, without touching the cache.
    /// </summary>
    public static void IsWithdrawalUser(long accountId, Action<bool, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.IsWithdrawalUser(accountId, (r, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(r, e);
        });
    }

    public static void Withdraw(long accountId, Action<Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.Withdraw(accountId, (e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(e);
        });
    }

    public static void CacelWithdrawal(long accountId, Action<Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.CacelWithdrawal(accountId, (e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(e);
        });
    }

    public static void Coupon(string couponId, Action<string, Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.Coupon(couponId, (r, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(r, e);
        });
    }

    public static void FinishedTutorials(TutorialCode code, Action<Exception> callback) {
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.AuthRpc.FinishedTutorials(code, (e) => {
            Singleton<UIManager>.I.HideLoadingView();
            callback(e);
        });
    }

    /// <summary>
    /// On success, stores the account id, token, whole certificate and country in the cache, then
    /// runs the success callback; on error, only the fail callback runs. Both callback fields are
    /// reset either way. The cncbtNames argument is only supplied by ChinaAuthenticate.
    /// </summary>
    private static void AthenticateResult(string country, vCertificate result, Exception e, List<string> cncbtNames = null) {
        if (e != null) {
            if (AuthenticateFailCallback != null) { AuthenticateFailCallback(e); }
        }
        else {
            Cache.Status.AcctIdx = result.AccountId;
            Cache.Status.token = result.Token;
            Cache.Me.recentCertificate = result;
            Cache.Status.country = country;

            if (AuthenticateSuccessCallback != null) { AuthenticateSuccessCallback (); }

        }
        AuthenticateSuccessCallback = null;
        AuthenticateFailCallback = null;
    }

    /// <summary>
    /// A new empty dictionary is assigned rather than clearing the old one, so any code still
    /// holding the previous dictionary keeps its contents.
    /// </summary>
    static void ClearData() {
        Cache.Me.ChapterInfoList = new Dictionary<int, BattlePVESingleChapter>();
    }

    /// <summary>
    /// Creates the list when it is null, so passing null and a player returns a new one-element
    /// list; otherwise the item is added in place and the same list is returned.
    /// </summary>
    private static List<T> AddToList<T>(List<T> list, T item) {
        if (list == null) {
            list = new List<T>();
        }
        list.Add(item);
        return list;
    }

    /// <summary>
    /// Does nothing when there is no OptionInfo instance. An option value of 1 means on, and any
    /// other value means off.
    /// </summary>
    public static void PushSetting()
    {
        if( Singleton<OptionInfo>.I != null )
        {
            SetPushAlarm( Singleton<OptionInfo>.I.Push == 1, Singleton<OptionInfo>.I.NightPush == 1, null);
        }
    }

    /// <summary>
    /// The callback may be null; the loading view is hidden either way.
    /// </summary>
    public static void SetPushAlarm(bool isPushAlarm, bool isNightPushAlarm, Action<Exception> callback) {
        Singleton<UIManager>.I.ShowLoadingView();
        Singleton<Rpc>.I.AuthRpc.SetPushAlarm(isPushAlarm, isNightPushAlarm, (e) => {
            Singleton<UIManager>.I.HideLoadingView();
			if(callback != null){
				callback(e);
			}
        });
    }

    /// <summary>
    /// The price is only recorded in the TalkingData purchase event and is not sent with the
    /// request. On error, the common popup is shown and the callback is not called.
    /// </summary>
    public static void Rename(string name, int price, Action<string> callback) {
        Singleton<UIManager>.I.ShowLoadingView();
        Singleton<Rpc>.I.AuthRpc.Rename(name, (result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            if (e == null) {
                Cache.Me.SelectedPlayer.PlayerName = result;
                TalkingDataUtil.OnTDPurchase("Character Rename", 1, price);
                if(callback != null) {
                    callback(result);
                }
            } else {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    /// <summary>
    /// The callback may be null, in which case the reply is dropped after the loading view is
    /// hidden.
    /// </summary>
    public static void GetLobbyEventControl(Action<string, Exception> callback) {
        Singleton<UIManager>.I.ShowLoadingView();
        Singleton<Rpc>.I.AuthRpc.GetLobbyEventControl((result, e) => {
            Singleton<UIManager>.I.HideLoadingView();
            if (callback != null) {
                callback(result, e);
            }
        });
    }
}
