using System;
using UnityEngine;
using ZENVIRIX;
using MiniJSON;

public class AppConfig
{
    public enum LanguageCode { COMMON = 1, KO, EN, VI, ID, ZH_CN, ZH_TW, JA, FR, DE, IT, PT, TR, ES, TH };
    public enum ZoneCode { IDC_Korea=1, AWS_Sydney=2, AWS_Virginia=3, AWS_Seoul=4, AWS_Tokyo=5 }
    public enum NoticePlatformType
    {
        forKakao = 1,	// 게임센터, 파스(APTOIDE), AOSTORE 등 
        withNaver = 2,	// 티스토어
        Facebook = 4,
        OneAccount = 5,	// OA, TW
        GameCenter = 6,	// OA, TW
        GooglePlay = 7, // GOOGLE_PLAY, AMAZON, PAS, SAMSUNG_STORE_LITE
        None = 99
    }

    public const int      APP_UYGHURSSN      = 1034;    //< 위구르 앱 SSN
    public const string   APP_BUNDLE_ID_PLAYSTORE_UYGHUR   = "com.obnenor.zjtx.xb";
    public const int      QPLEX_GAMENAME_KR  = 1475142365; //#QPlexのサービスコード
    public const int      QPLEX_GAMENAME     = 1487842223;  //QPlexのサービスコード
    public const string   APP_BUNDLE_ID_TSTORE           = "";
    public const string   APP_BUNDLE_ID_IOS_TEST         = "com.pelvedex.hwal2.qa.ios"; //테스트용 Bundle ID
    public const string   PREFIX_IOS_BUNDLE_ID           = "com.pelvedex.hwal2.ios.";
    public const string   APP_BUNDLE_ID_IOS              = "com.pelvedex.hwal2.ios.global";
    public const string   APP_BUNDLE_ID_APPSTORE         = "com.pelvedex.hwal2.ios.global"; //appstore Bundle ID
    public const string   APP_BUNDLE_ID_APPSTORE_CHINA   = "com.pelvedex.hwal2.ios.cn";
    public const string   PREFIX_AOS_BUNDLE_ID           = "com.pelvedex.hwal2.gl.";
    public const string   APP_BUNDLE_ID_PLAYSTORE       = "com.pelvedex.hwal2.gl.global"; //playStore Bundle ID
    public const string   APP_BUNDLE_ID_PLAYSTORE_CHINA = "com.pelvedex.hwal2.gl.cn";
    public const int      BuildVersion       = 1;          //< Config 파일 적용 Build Version, bundleVersion의 마지막 자리
    public const string   TargetOs           = "Android";           //< Xcode Project 생성시 Target OS, 푸시를 위해 ipa 생성시 Project를 생성해야함
    public const int      APP_SSN            = 1010; //서비스번호
    public const string   DeveloperTeamID    = "";  //< 팀계정 ID, Xcode에서 Organizer -> Account -> Agent -> View Details 에서 확인가능
    public const string   CDNAddress            = "http://cdn.bow2.example/AUW/1010/"; //LIVE(1010)
    public const string   BundleAddress         = "http://cdn.bow2.example/AUW/1010/bundle";
    public const string   BundleInfoAddress     = "http://cdn.bow2.example/AUW/1010/_bow2";
    public const string   UDW_SERVER            = "http://udw.bow2.example:10030";
    public const string   UDW_ALT_SERVER        = "http://udw-alt.bow2.example:10030";

    // agreement
    private const string  TERMS_URL           = "http://agreement.bow2.example/policy/common/ko/info-black.html"; //LIVE
    private const string  PRIVACY_URL         = "http://agreement.bow2.example/policy/game/1010/ko/privacy-guide-black.html"; //LIVE
    private const string  TERMS_EN_URL        = "http://agreement.bow2.example/policy/game/1010/en/tos_en_black.html";  //#영어약관 //#LIVE
    private const string  PRIVACY_EN_URL      = "http://agreement.bow2.example/policy/game/1010/en/privacy_en_black.html";  //#영어약관 //#LIVE
    private const string  TERMS_CN_URL        = "http://agreement.bow2.example/policy/game/1010/cn/tos_cn_black.html";  //#중국어 약관 //#LIVE
    private const string  PRIVACY_CN_URL      = "http://agreement.bow2.example/policy/game/1010/cn/privacy_cn_black.html";  //#중국어 약관 //#LIVE

    // notice - html
    private const string  NOTICE_URL_TEST     = "http://ts-notice.bow2.example:10015/API/GetNoticeList.aspx?zone={0}&lang={1}&country={2}&ssn={3}&market={4}";
    private const string  NOTICE_URL          = "http://notice.bow2.example:10015/API/GetNoticeList.aspx?zone={0}&lang={1}&country={2}&ssn={3}&market={4}";

    // endingpopup
    private const string  ENDING_URL_TEST     = "http://endingpopup.bow2.example:10005/API/GetEndingInfo.aspx?ssn={0}&market={1}";
    private const string  ENDING_URL          = "http://endingpopup.bow2.example:10005/API/GetEndingInfo.aspx?ssn={0}&market={1}";

    // servicecenter
    private const string  SERVICECENTER_URL = "https://helpdesk.bow2.example/?game_name={0}&user_app_id={1}&user_nickname={2}&device_info={3}&game_ver={4}&os_ver={5}&platform={6}";

    // noticeboard - api
    private const string  NOTICE_API_BOARD    = "/list?ssn={0}&market={1}&zone={2}&lang={3}&country={4}&pelvedex_ptype={5}&pelvedex_pusn={6}&pelvedex_world=1&pelvedex_gusn={7}&pelvedex_fp={8}";
    private const string  NOTICE_API_CHECK    = "/api/baseinfo?ssn={0}&market={1}&zone={2}&country={3}&lang={4}";

    private const string  NOTICE_SERVER       = "http://notice-ext.bow2.example:10025";
    private const string  NOTICE_SERVER_TEST  = "http://ts-notice-ext.bow2.example:10025";
    private const string  NOTICE_ALT          = "http://notice-alt.bow2.example:10025";
    private const string  NOTICE_ALT_TEST     = "http://ts-notice-ext.bow2.example:10025";

    private const string  NOTICE_API_LOBBYBOARD = "/lobbylist?ssn={0}&market={1}&zone={2}&lang={3}&country={4}&pelvedex_ptype={5}&pelvedex_pusn={6}&pelvedex_world=1&pelvedex_gusn={7}&pelvedex_fp={8}";

    // community
    private const string COMMUNITY_URL        = "http://community.bow2.example/";
    private const string COMMUNITY_EN_URL     = "https://community-en.bow2.example/";

    // review popup
    public const string REVIEWPOPUP_URL = "http://event.bow2.example/gamereview?lang={0}&ssn={1}&gusn={2}";

    // cross promotion
    public const string CROSS_PROMOTION_PARAMETER = "ssn={0}&market={1}&zone={2}&country={3}&lang={4}&missionId={5}&pelvedex_gusn={6}&pelvedex_deviceId={7}&pelvedex_fp={8}";
    public const string CROSS_PROMOTION_URL = "http://promotion.bow2.example/api/mission?ssn={0}&market={1}&zone={2}&country={3}&lang={4}&missionId={5}&pelvedex_gusn={6}&pelvedex_deviceId={7}&pelvedex_fp={8}";

    // hack logging
    public const string HACK_LOGGING_URL = "http://log.bow2.example:20500/Tamperlogs/Add/";
    public const string CLIENT_LOGGING_URL = "http://log.bow2.example:20500/Clientlogs/Add/";

    // paymentwall
    public const string PAYMENTWALL_APP_KEY      = "YOUR_PAYMENTWALL_APP_KEY";
    public const string PAYMENTWALL_APP_SECRET   = "";
    public const string PAYMENTWALL_SUCCESS_URL_PREFIX = "http://pay.bow2.example:10033/pw_success_";

    // udw check url
    public const string   UDW_CHECK_URL = "http://udw.bow2.example:10030/API/GetServiceInfo.aspx?ssn={0}&market={1}&bundleid={2}&version={3}";
    public const string   UDW_ALT_URL = "http://udw-alt.bow2.example:10030/API/GetServiceInfo.aspx?ssn={0}&market={1}&bundleid={2}&version={3}";

    // Adjust SDK secret
    public static AdjustAppSecret   AdjustSecretGlobal_AOS   = new AdjustAppSecret(1, 0, 0, 0, 0);
    public static AdjustAppSecret   AdjustSecretGlobal_IOS   = new AdjustAppSecret(2, 0, 0, 0, 0);
    public static AdjustAppSecret   AdjustSecretChina_AOS    = new AdjustAppSecret(1, 0, 0, 0, 0);
    public static AdjustAppSecret   AdjustSecretChina_IOS    = new AdjustAppSecret(2, 0, 0, 0, 0);

    public const bool     IsChinaBuild      = false;  //< 중국 빌드여부, 중국 Build시 DynaIap를 Import해야 함, Xcode 에서 SCTool 빌드에 bsPkg2.1 적용필요
    public const MarketType GameMarketType = MarketType.Google;
    public const MarketType PelvedexServicePlatform = MarketType.Google;

    public const string CNST_APP_BUNDLE_ID = "com.pelvedex.hwal2.gl.global";

    public const StoreType CurrentStoreType = StoreType.PlayStore;
    public const string StorePriceString = "{0} {1}";
    public const OSType CurrentOsType = OSType.Android;

    private static int onUyghur = -1;
    public static bool IsUyghur
    {
        get
        {
            if (onUyghur == -1)
            {
                onUyghur = Application.bundleIdentifier.Equals(APP_BUNDLE_ID_PLAYSTORE_UYGHUR) ?1:0;
            }
            return (onUyghur == 1);
        }
    }

    public static int ServicePlatformByOS()
    {

        return (int)ServicePlatform.GoogleAos;

    }

    public static int GetNoticePlatformCode()
    {
        switch (UnitySingletonPersistent<SocialManager>.I.GetConnectIdpType())
        {
            case LoginCode.China:       return (int)NoticePlatformType.GooglePlay;
            case LoginCode.GooglePlay:  return (int)NoticePlatformType.GooglePlay;
            case LoginCode.GameCenter:  return (int)NoticePlatformType.GameCenter;
            case LoginCode.Kakao:       return (int)NoticePlatformType.forKakao;

            default:                    return (int)NoticePlatformType.None;
        }
    }

    public static string GetBundleAddress()
    {
        string url = UnitySingletonPersistent<GameManager>.I.UdwCDNAddress();

        if (string.IsNullOrEmpty(url))
            return BundleAddress;

        return url + "bundle";
    }

    public static string GetBundleInfoAddress()
    {
        string url = UnitySingletonPersistent<GameManager>.I.UdwCDNAddress();

        if (string.IsNullOrEmpty(url))
            return BundleInfoAddress;

        return url + "_bow2";
    }

    public static string GetReviewURL()
    {
        string rateLink = l_SystemVariable.GetData<string>(SystemVariable.SurveyURL);
        string pid = UnityEngine.PlayerPrefs.GetString("platformpid", null);
        string formatted = string.Format(rateLink, GetLanguageCodeForOutgame(), APP_SSN, pid);

        return formatted;
    }

    public static string GetUDWCheckURL()
    {
        return string.Format(UDW_CHECK_URL, APP_SSN, (int)ServicePlatform.GoogleAos, APP_BUNDLE_ID_PLAYSTORE, GetUDWBundleVersion());
    }

    public static bool UDWHasAltURL()
    {
        return true;
    }

    public static string GetUDWAltURL()
    {
        return string.Format(UDW_ALT_URL, APP_SSN, (int)ServicePlatform.GoogleAos, APP_BUNDLE_ID_PLAYSTORE, GetUDWBundleVersion());
    }

    public static string GetCrossPromotionURL(int missionId, string playerId)
    {
        string url = CROSS_PROMOTION_URL;
        if (string.IsNullOrEmpty(url))
            return string.Empty;

        string tohash = string.Format("{0}{1}{2}", APP_SSN, playerId, SystemInfo.deviceUniqueIdentifier);
        string hash = MD5String.GetHashString(tohash).ToLower();

        return string.Format(url, APP_SSN, (int)ServicePlatform.GoogleAos, "1", GetCountryCode(), LocalSwitch.AsCrossPromotionCode(), missionId, playerId, SystemInfo.deviceUniqueIdentifier, hash);
    }

    public static string GetTermsURL()
    {
        if (LocalSwitch.IsLocal("KO"))
            return string.Format(TERMS_URL);
        else if (LocalSwitch.IsLocal("ZH_CN"))
            return string.Format(TERMS_CN_URL);
        else
            return string.Format(TERMS_EN_URL);
    }

    public static string GetPrivacyURL()
    {
        if (LocalSwitch.IsLocal("KO"))
            return string.Format(PRIVACY_URL);
        else if (LocalSwitch.IsLocal("ZH_CN"))
            return string.Format(PRIVACY_CN_URL);
        else
            return string.Format(PRIVACY_EN_URL);
    }

    // get notice url - deprecated(html)
    public static string deprecated_GetNoticeURL()
    {
        string notice = NOTICE_URL;

        return string.Format(notice, 1, GetLanguageCodeForOutgame(), GetCountryCode(), APP_SSN, (int)ServicePlatform.GoogleAos);
    }

    // get endingpopup url
    public static string GetEndingURL()
    {
        string ending = ENDING_URL;
        return string.Format(ending, APP_SSN, ServicePlatformByOS());
    }

    private static bool NOTICE_ALT_SELECTED = false;

    public static bool NoticeHasAltURL()
    {
        return true;
    }

    private static string SelectNoticeURL(bool alt, string api)
    {
        if ((alt) || (NOTICE_ALT_SELECTED))
        {
            if (!NOTICE_ALT_SELECTED)
                NOTICE_ALT_SELECTED = true;

            return NOTICE_ALT + api;
        }
        else
        {
            return NOTICE_SERVER + api;
        }
    }

    public static string GetNoticeBoardCheckURL(bool retry)
    {
        int ssn = APP_SSN;
        int market = (int)ServicePlatform.GoogleAos;
        int zone = 1; // zone(1) : GLOBAL
        string country = GetCountryCode().ToLower();
        string lang = GetNoticeLanguageCode();

        return string.Format(GetNoticeCheckURL(retry), ssn, market, zone, country, lang);
    }

    public static string GetNoticeBoadURL(bool alt = false)
    {
        return SelectNoticeURL(alt, NOTICE_API_BOARD);
    }

    public static string GetNoticeCheckURL(bool alt = false)
    {
        return SelectNoticeURL(alt, NOTICE_API_CHECK);
    }

    public static string GetLobbyBoardURL(bool alt = false)
    {
        return SelectNoticeURL(alt, NOTICE_API_LOBBYBOARD);
    }

    // get service center url
    public static string GetServiceCenterURL(long _accountId = 0, string _name = null)
    {
        vt_Player player = Cache.Me.SelectedPlayer;

        int gameName     = 0;
        long userAppId   = _accountId;
        string nickname  = SystemInfo.deviceModel.Replace(" ", "_");
        string osVersion = SystemInfo.operatingSystem.Replace(" ", "_");
        string escapeName = WWW.EscapeURL(_name);

        if (userAppId == 0)
            userAppId = player.AccountId;

        if (StringUtilEx.IsNullOrEmpty(escapeName))
            escapeName = WWW.EscapeURL(player.PlayerName);

        if (LocalSwitch.IsLocal("KO"))
            gameName = QPLEX_GAMENAME_KR;
        else
            gameName = QPLEX_GAMENAME;

        return string.Format(SERVICECENTER_URL,
            gameName, userAppId, escapeName, nickname, GetBundleVersion(), osVersion, (int)ServicePlatform.GoogleAos);
    }

    public static string GetCommunityURL()
    {
        if (Singleton<OptionInfo>.I.IsKorea)
            return COMMUNITY_URL;
        else
            return COMMUNITY_EN_URL;
    }

    public static string GetUDWBundleVersion()
    {
        return Application.version;
    }

    public static string GetBundleVersion()
    {
        return Application.version;
    }

    public static string GetNoticeLanguageCode()
    {
        LanguageCode lang =  (LanguageCode)GetLanguageCodeForOutgame();
        if (lang == LanguageCode.COMMON)
            lang = LanguageCode.EN;

        string code = @lang.ToString().Replace('_', '-').ToLower();
        return code;
    }

    private static int GetLanguageCodeForOutgame()
    {
        string code = OSHelper.GetPhoneLanguage();

        switch (code)
        {
            case "KO":
                return (int)LanguageCode.KO;
            case "EN":
                return (int)LanguageCode.EN;
            case "VI":
                return (int)LanguageCode.VI;
            case "ID":
                return (int)LanguageCode.ID;
            case "TW":
            case "ZH_TW":
            case "ZH-HANT":
                return (int)LanguageCode.ZH_TW;
            case "CN":
            case "ZH_CN":
            case "ZH-HANS":
                return (int)LanguageCode.ZH_CN;
            case "JA":
                return (int)LanguageCode.JA;
            case "FR":
                return (int)LanguageCode.FR;
            case "DE":
                return (int)LanguageCode.DE;
            case "IT":
                return (int)LanguageCode.IT;
            case "PT":
                return (int)LanguageCode.PT;
            case "TR":
                return (int)LanguageCode.TR;
            case "ES":
                return (int)LanguageCode.ES;
            case "TH":
                return (int)LanguageCode.TH;
            default:
                return (int)LanguageCode.COMMON;
        }
    }

    public static string GetCountryCode()
    {
        string country = "KR";
        country = AndroidHelper.GetPhoneLocale();
        return country;
    }

    public static string GetPusn()
    {
        return UnitySingletonPersistent<SocialManager>.I.GetConnectIdpId();
    }

    private static string _codeVersion = null;

    public static string CodeVersion
    {
        get
        {
            return _codeVersion == null ? string.Empty : _codeVersion;
        }
    }

    public static string DisplayVersion(string tag)
    {
        if (_codeVersion == null)
        {
            try
            {
                TextAsset envConfig = Resources.Load<TextAsset>("envconfig");
                if (null != envConfig)
                {
                    global::Newtonsoft.Json.Linq.JObject json = global::Newtonsoft.Json.Linq.JObject.Parse(envConfig.text);
                    _codeVersion = (string)json["codeuiid"];
                }
            }
            catch
            {
                _codeVersion = string.Empty;
            }
        }

#if UNITY_IOS
        string strBuildID = UnityEngine.iOS.Device.generation.ToString();
#else
        string strBuildID = string.Empty;
#endif
        return string.Format("{0}({1}{2})", tag, _codeVersion, strBuildID);
    }
}
