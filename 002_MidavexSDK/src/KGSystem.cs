using UnityEngine;
using System.Collections.Generic;
using Midavex.Base.Unity;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
    /// <summary>MidaVex.System API에서 사용되는 클래스 입니다.</summary>
    public sealed class KGSystem
    {
        /// <summary>
        /// 단말기의 고유번호를 반환합니다.
        /// </summary>
        /// <returns>단말기의 고유번호</returns>
        public static string deviceId
        {
            get
            {
                // Each of these properties sends a new native request on every read, and nothing
                // is cached here.
                return InterfaceBroker.RequestGet<string>("Zinny://System.getDeviceId");
            }
        }

        /// <summary>
        /// 네트워크의 상태에 따른 타입을 반환합니다.
        /// </summary>
        /// <returns>네트워크의 타입: "4G(LTE)", "Wifi", "2G", "3G", "cellular", "2G/3G/LTE", "Not Reachable"</returns>
        public static string networkType
        {
            get
            {
                return InterfaceBroker.RequestGet<string>("Zinny://System.getNetworkType");
            }
        }

        /// <summary>
        /// 현재 단말기가 네트워크와 연결되어 있는지 여부를 반환합니다.
        /// </summary>
        /// <returns>true: 네트워크에 연결됨, false: 네트워크에 연결되지 않음</returns>
        public static bool isNetworkConnected
        {
            get
            {
                return InterfaceBroker.RequestGet<bool>("Zinny://System.isNetworkConnected");
            }
        }

        /// <summary>
        /// 단말기에 설정된 국가 코드(ISO 3166)를 반환합니다.
        /// </summary>
        /// <returns>단말기에 설정된 국가 코드 예) "KR", "US" 등</returns>
        public static string countryCode
        {
            get
            {
                return InterfaceBroker.RequestGet<string>("Zinny://System.getCountryCode");
            }
        }

        /// <summary>
        /// 단말기에 설정된 언어 코드(ISO 639)를 반환합니다.
        /// </summary>
        /// <returns>언어 코드</returns>
        public static string languageCode
        {
            get
            {
                return InterfaceBroker.RequestGet<string>("Zinny://System.getLanguageCode");
            }
        }

        /// <summary>
        /// 단말기의 모델명을 반환합니다.
        /// </summary>
        /// <returns>단말기의 모델명</returns>
        public static string deviceModel
        {
            get
            {
                return InterfaceBroker.RequestGet<string>("Zinny://System.getDeviceModel");
            }
        }

        /// <summary>
        /// 단말이 구동되고 있는 OS를 반환합니다.
        /// </summary>
        /// <returns>단말이 구동되고 있는 OS: "android", "ios", 그 외에는 플랫폼 이름의 소문자</returns>
        public static string osName
        {
            get
            {
                // Decided locally from Unity's platform, with no native request. Other platforms
                // fall back to the lowercased enum name, e.g. RuntimePlatform.WindowsEditor gives
                // "windowseditor".
                if (Application.platform == RuntimePlatform.Android)
                    return "android";
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    return "ios";
                else
                    return Application.platform.ToString().ToLower();
            }
        }

        /// <summary>
        /// 광고 ID를 반환합니다.
        /// </summary>
        /// <returns>광고 ID</returns>
        public static string advertisingId
        {
            get
            {
                return InterfaceBroker.RequestGet<string>("Zinny://System.getAdvertisingId");
            }
        }

        #region System.updateLanguageCode

        /// <summary>
        /// The content handler is omitted, so only the KGResult reaches the callback.
        /// </summary>
        private static void _UpdateLanguageCode(
                string languageCode, System.Action<KGResult> callback)
        {
            InterfaceBroker.RequestAsync(
                "Zinny://System.updateLanguageCode",
                () =>
                {
                    Dictionary<string, object> map = new Dictionary<string, object>();
                    // Sent as given, with no check of format or null here.
                    map.Add("languageCode", languageCode);
                    return map;
                },
                (KGResult result) =>
                {
                    if (callback != null)
                        callback(result);
                }
            );
        }

        /// <summary>
        /// 게임에 적용할 언어 코드(ISO 639)를 설정합니다.
        /// </summary>
        /// <param name="languageCode">언어 코드(ISO 639), 예) "ko", "en", "zh"</param>
        /// <param name="callback">MidaVex.System.updateLanguageCode 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void UpdateLanguageCode(
                string languageCode, System.Action<KGResult> callback)
        {
            // Unlike the other public wrappers, callback is passed through unwrapped, so the null
            // check in _UpdateLanguageCode lets null be accepted.
            _UpdateLanguageCode(languageCode, callback);
        }

        #endregion
    }
}
