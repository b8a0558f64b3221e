/*
 * Fetches a check response from a configured URL and falls back to an alternate URL when the first
 * request fails and an alternate exists. The JSON reply is parsed into shared fields: code,
 * message, URL, extension entries, data and global messages. UDWResult then branches on the code.
 * Ok splits the URL into server IP, port and name and reads the version state. Check and
 * StoreUpdate show a popup that ends in quitting, and errors show a quit popup. The callback
 * passed to RequestUDWCheck runs only if no branch has cleared the success flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using Newtonsoft.Json.Linq;

using UDW;

public class UdwSystemComponent : MonoBehaviour
{
    /// <summary>
    /// Parsed with Enum.Parse from data["versionStatus"], which takes a member name or its number,
    /// so "5" and "Review" both give Review.
    /// </summary>
    enum eUdwVersionState
    {
        Dev = 1,
        Test,
        Live,
        KeepLive,
        Review
    }

    /// <summary>
    /// The response's Code string is parsed into this enum, so "2" becomes StoreUpdate.
    /// </summary>
    enum eUdwStatus
    {
        Error = -2,
        Ok = 0,
        Check = 1,
        StoreUpdate = 2,
        FileUpdate = 3
    }

    enum eUdwLangType
    {
        Common = 1,
        KO = 2,
        EN = 3,
        VI = 4,
        ID = 5,
        ZHCN = 6,
        ZHTW = 7
    }

    eUdwVersionState        _udwVersionState = eUdwVersionState.Dev;

    /// <summary>
    /// The stored int is read into _updateFileSetNo at the start of each check. PlayerPrefs.GetInt
    /// gives 0 when the key was never set.
    /// </summary>
    public const  string    PlayerPrefsUdwFileSetNo = "UDW_UPDATE_FILE_SET_NO";
    int                     _retryCount = 0;
    int                     _updateFileSetNo = 0;

    /// <summary>
    /// True only after an Ok response whose data names the Review state. Otherwise the Dev default
    /// or an earlier parsed state remains.
    /// </summary>
    public bool             IsReviewState { get { return _udwVersionState == eUdwVersionState.Review; } }

    bool                    _udwSuccess = false;
    public bool             UDWSuccess { get { return _udwSuccess; } }

    string                  _code;
    string                  _message;
    string                  _url;
    string                  _serverIp;
    string                  _serverPort;
    string                  _serverName;
    public string           serverName { get { return _serverName; } }
    public string           serverPort { get { return _serverPort; } }
    public string           serverIp { get { return _serverIp; } }

    Newtonsoft.Json.Linq.JObject _extMessage;
    Dictionary<string, object> _data;

    public float            delayTime;

    UDW.UdwGlobalMessage _udwGlobalMessage;

    /// <summary>
    /// Filled on first use by GetTextWithoutBOM and then reused by every later call.
    /// </summary>
    static string _byteOrderMark = string.Empty;


    Action _udwResultCallback;

    void Awake() 
    {   // max size == 1000 mb 
        // The value is in bytes: 1000 × 1048576.
        Caching.maximumAvailableDiskSpace = 1048576000L;
    }

    bool _needRetry;
    /// <summary>
    /// The first result goes to UDWRetriableResult, which may only set _needRetry instead of
    /// reporting. _needRetry is reset first so a flag left by an earlier run cannot trigger a
    /// second request. When no retry is needed, UDWResult has already run before the first yield
    /// returns.
    /// </summary>
    public IEnumerator RequestUDWCheck(Action callback = null)
    {
        if (UnitySingletonPersistent<GameManager>.I.GetPrevSceneType() == SceneType.None)
        {
            yield break;
        }
        _updateFileSetNo = PlayerPrefs.GetInt(PlayerPrefsUdwFileSetNo);
        _udwResultCallback = callback;

        _needRetry = false;
        yield return StartCoroutine(UdwHelper.RequestWWW(AppConfig.GetUDWCheckURL(), UDWRetriableResult));
        if (_needRetry)
        {
            yield return StartCoroutine(UdwHelper.RequestWWW(AppConfig.GetUDWAltURL(), UDWResult));
        }
    }

    public string   GetPatchVersion()
    {
        return getExtMessage("ver");
    }
    public string   GetTableVersion()
    {
        return getExtMessage("table");
    }
    public string   GetCDNAddress()
    {
        return getExtMessage("cdn");
    }
    public string   GetNotiAddress()
    {
        return getExtMessage("noti");
    }
    /// <summary>
    /// Returns string.Empty both when no extension entries were parsed and when the key is absent.
    /// Callers therefore cannot tell a missing entry from an empty one.
    /// </summary>
    private string getExtMessage(string key)
    {
        JToken value;
        if (_extMessage != null && _extMessage.TryGetValue(key, out value))
        {
            return value.Value<string>();
        }
        return string.Empty;
    }
    public bool UseNotice()
    {
        return !string.IsNullOrEmpty(getExtMessage("noti"));
    }

    /// <summary>
    /// The "lang" entry holds colon-separated codes. For example, "ko:en" splits into "ko" and
    /// "en", and a_lang must equal one of them exactly, case included.
    /// </summary>
    public bool isSupportedEntendedLanguage(string a_lang)
    {
        if (_extMessage == null) return false;

        JToken t;
        t = _extMessage["lang"];
        if (t != null)
        {
            string[] languageList = ((string)t).Split(':');
            foreach (string lang in languageList)
            {
                if (a_lang.Equals(lang))
                {
                    return true;
                }
            }
        }
        return false;
    }

    void UDWRetriableResult(int bytesDownloaded, string data, string error)
    {
        // A failed request is retried only when an alternate URL exists. The result from the
        // alternate URL goes straight to UDWResult, so its failure shows an error.
        if (!string.IsNullOrEmpty(error) && AppConfig.UDWHasAltURL())
        {
            _needRetry = true;
        }
        else
        {
            UDWResult(bytesDownloaded, data, error);
        }
    }

    /// <summary>
    /// _udwSuccess is set true before branching so that ShowMessagePopup and UDWError can clear it.
    /// As a result the callback fires only for Ok with a usable URL, for FileUpdate, or for a code
    /// that matches no case.
    /// </summary>
    void UDWResult(int bytesDownloaded, string data, string error)
    {
        if (string.IsNullOrEmpty(error))
        {
            // 요청 성공한 경우.

            _udwSuccess = true;

            // Udw 결과.
            UDWResultSetting(data);

            // 첫 UDW 코드 체크
            if (StringUtilEx.IsNullOrEmpty(_code))
            {
                UDWError(Hwal2ClientErrorCode.UdwNotFindCode);
                return;
            }

            // _code holds the text of the Code field, for example "0" for Ok.
            var resultCode = (eUdwStatus)Enum.Parse(typeof(eUdwStatus), _code);
            switch (resultCode)
            {
                case eUdwStatus.Ok:
                    if (VerificationUrl())
                    {
                        UDWServerSetting();
                        UDWVersionStatusSetting();
                        break;
                    }
                    else
                    {
                        break;
                    }

                case eUdwStatus.Check:
                    // UDW 점검.
                    ShowMessagePopup(false, Application.Quit);
                    break;

                case eUdwStatus.StoreUpdate:
                    // 마켓 업데이트 유도.
                    if (VerificationUrl())
                    {
						ShowMessagePopup(true,
										 () =>
					                     {
										     if (!string.IsNullOrEmpty(_url))
										     {
											         Application.OpenURL(_url);
										     }
										     // The half-second Delay gives the store URL time to
										     // open before the app quits.
										     StartCoroutine(Delay(Application.Quit));
					                     });
                    }
                    break;

                case eUdwStatus.FileUpdate:
                    // 리소스 업데이트.
                    break;

                case eUdwStatus.Error:
                    // 기타 오류(임시)
                    UDWError(Hwal2ClientErrorCode.UdwBase);
                    break;
            }

            // 스위프트 업데이트가 필요하지 않게 된 경우... 
            if (_udwResultCallback != null && _udwSuccess)
            {
                _udwResultCallback();
            }
        }
        else
        {
            // 요청 실패.
            {
                UDWError(Hwal2ClientErrorCode.UdwWWWRequestException);
            }
        }

        // Cleared on every path, so a stale callback is never run by a later result.
        _udwResultCallback = null;
    }

    IEnumerator Delay(Action callback)
    {
        // Accumulates Time.deltaTime each frame until the total passes 0.5 seconds, then invokes
        // the callback.
        float duration = 0.5f;
        float time = 0;
        while (duration >= time)
        {
            time += Time.deltaTime;
            yield return null;
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Any popup shown here ends the flow without success, because the flag is cleared before the
    /// popup's button action can run.
    /// </summary>
    private void ShowMessagePopup(bool isMarketUpdate, Action callback)
    {
        // UDW 사용하지 않는 상태로 변경한다.
        _udwSuccess = false;

        // Server_Swift, Global_Message.csv
        if (_udwGlobalMessage != null)
        {
            // When a global message table has been received, the text for the current code
            // replaces the server's Msg.
            _message = _udwGlobalMessage.GetGlobalMessage(_code);
        }

        Singleton<UIManager>.I.CreateLabelOnlyPopup(
            TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(UiTextMessageTable.ID.INFORMATION),
            _message,
            UIManager.BaseScene.popupPanel,
            E_BUTTONSTYLE.BUTTON_SYSTEM,
            E_LABELSTYLE.LABEL_ONLY,
            callback,
            null,
            TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(UiTextMessageTable.ID.OK));
    }

    bool VerificationUrl()
    {
        // Url 확인.
        if (StringUtilEx.IsNullOrEmpty(_url))
        {
            // Url 없는 코드 에러 처리.
            UDWError(Hwal2ClientErrorCode.UdwNotFindUrl);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Code, Msg and Url are overwritten only when present, so a missing key keeps the value from
    /// an earlier response. An empty input returns before anything changes, including _extMessage.
    /// A parse or cast exception is swallowed, and fields already assigned before it keep their new
    /// values.
    /// </summary>
    void UDWResultSetting(string resultJson)
    {
        JObject response = null;

        if (string.IsNullOrEmpty(resultJson))
        {
            return;
        }

        try
        {
            response = JObject.Parse(resultJson);

            JToken value;

            if (response.TryGetValue("Code", out value))
            {
                _code = value.Value<string>();
            }

            if (response.TryGetValue("Msg", out value))
            {
                _message = value.Value<string>();
            }

            if (response.TryGetValue("Url", out value))
            {
                _url = value.Value<string>();
            }

            _extMessage = null;
            if (response.TryGetValue("ext", out value))
            {
                var ext = value.Value<string>();
                // "ver:1.0.2"
                // "ver:1.0.5,table:123.10,cdn:http://a.b.example,noti:http://noti.a.b.example,lang:ko:en"

                var entries = ext.Split(',');
                string[] parts;
                if (entries.Length > 1)
                {
                    _extMessage = new Newtonsoft.Json.Linq.JObject();
                    string key;
                    string entryValue;
                    for (int i = 0; i < entries.Length; i++)
                    {
                        parts = entries[i].Split(':');
                        key = parts[0];
                        entryValue = string.Empty;
                        for (int j = 0; j < parts.Length - 1; j++)
                        {
                            if (j != 0) entryValue += ':';
                            entryValue += parts[j + 1];
                        }
                        // JObject.Add throws on a repeated key. The outer catch absorbs it and
                        // keeps only the entries added before the repeat.
                        _extMessage.Add(key, entryValue);
                    }
                }
                else
                {
                    // A single entry is stored under "ver". A leading "ver:" is removed, so an ext
                    // of "ver:1.0.2" gives GetPatchVersion() the value "1.0.2".
                    _extMessage = new Newtonsoft.Json.Linq.JObject();
                    _extMessage.Add("ver", entries[0].StartsWith("ver:") ? entries[0].Substring(4) : entries[0]);
                }
            }
            else
            {
                // Without an ext field, GetPatchVersion returns an empty string.
                _extMessage = new Newtonsoft.Json.Linq.JObject();
                _extMessage.Add("ver", string.Empty);
            }

            if (response.TryGetValue("data", out value))
            {
                // The data field must be a JSON object. Any other token makes the cast throw, and
                // the outer catch absorbs it.
                _data = ((JObject)value).ToObject<Dictionary<string, object>>();
            }

            if (response.TryGetValue("globalMsg", out value))
            {
                if (_udwGlobalMessage == null)
                {
                    _udwGlobalMessage = new UdwGlobalMessage();
                }

                _udwGlobalMessage.SetUdwGlobalMessage(((JObject)value).ToObject<Dictionary<string, object>>());
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// For example, a URL of "host:7000:alpha" gives IP "host", port "7000" and name "alpha". Parts
    /// after the third are ignored.
    /// </summary>
    void UDWServerSetting()
    {   // ip:port:game server name
        string[] servers = _url.Split(':');
        if (servers.Length >= 3)
        {
            _serverIp     = servers[0];
            _serverPort   = servers[1];
            _serverName   = servers[2];
        }
        else UDWError(Hwal2ClientErrorCode.UdwNotFindUrl);
    }

    void UDWVersionStatusSetting()
    {
        if (_data == null)
        {
            return;
        }

        _udwVersionState = (eUdwVersionState)Enum.Parse(typeof(eUdwVersionState), (string)_data["versionStatus"]);
    }

    /// <summary>
    /// The message has the numeric error code on its own line. Pressing OK quits the application,
    /// and clearing the flag keeps the result callback from running.
    /// </summary>
    void UDWError(Hwal2ClientErrorCode code)
    {
        _udwSuccess = false;

        var title = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(UiTextMessageTable.ID.INFORMATION);
        var message = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(UiTextMessageTable.ID.CONFIRM_QUIT);
        var errorCodeStr = string.Format("\n({0})", (int)code);

        var popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(title, message + errorCodeStr, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY, Application.Quit);
        popup.SetOkBtnLabel(TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(UiTextMessageTable.ID.OK));
    }

    /// <summary>
    /// The UTF-8 preamble decodes to the single character U+FEFF. One leading occurrence is
    /// stripped, and text without it is returned unchanged.
    /// </summary>
    public static string GetTextWithoutBOM(string strXml_)
    {
        if (string.IsNullOrEmpty(_byteOrderMark))
        {
            _byteOrderMark = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
        }

        if (strXml_.StartsWith(_byteOrderMark))
        {
            int charSize = _byteOrderMark.Length;

            return strXml_.Substring(charSize);
        }

        return strXml_;
    }

	public void OnResume()
	{
		// 60 × 10 gives 600 seconds, compared with the real time elapsed since OnPause last
		// recorded delayTime.
		float outTimeDelay = 60 * 10;
		float currentTime = Time.realtimeSinceStartup;

		if(currentTime - delayTime > outTimeDelay)
		{
			return;
		}
	}

	public void OnPause()
	{
		// Records real time since startup, which OnResume subtracts to measure how long the app
		// was paused.
		delayTime = Time.realtimeSinceStartup;
	}
}
