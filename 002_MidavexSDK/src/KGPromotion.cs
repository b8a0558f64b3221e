/*
 * Wraps one promotion record as a dictionary and sends promotion requests through InterfaceBroker.
 * The two popup calls capture deepLinkUrl in the response handler and pass it, together with the
 * KGResult, to the callback from the result handler. The load calls build KGPromotion objects from
 * the response and pass them to a resolver, which delivers them with the result. Apply sends this
 * promotion's whole dictionary back. The getters read fixed keys with defaults such as -1 or None.
 */
using System.Collections.Generic;
using Midavex.Base;
using Midavex.Base.Unity;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
    /// <summary>MidaVex.Promotion API에서 사용되는 클래스 입니다.</summary>
    [System.Serializable]
    public sealed class KGPromotion : KGObject<string, object>
    {
        #region Promotion.showStartingPromotionPopups

        /// <summary>
        /// Private worker for the public starting-popup call; the public wrapper only adapts the
        /// delegate type.
        /// </summary>
        private static void _ShowStartingPromotionPopups(
                System.Action<KGResult, string> callback)
        {
            using (new Logger())
            {
                // Shared by both lambdas: the response handler sets it and the result handler
                // reads it, so it stays null if no response content was handled.
                string deepLinkUrl = null;
                InterfaceBroker.RequestAsync(
                    "Zinny://Promotion.showStartingPromotionPopups",
                    () =>
                    {
                        return new Dictionary<string, object>();
                    },
                    (Dictionary<string, object> content) =>
                    {
                        // Throws if the key is missing; a non-string value throws
                        // InvalidCastException.
                        deepLinkUrl = (string)content["deepLinkUrl"];
                    },
                    (KGResult result) =>
                    {
                        // A null callback is allowed here, and the result is then dropped.
                        if (callback != null)
                        {
                            callback(result, deepLinkUrl);
                        }
                    }
                );
            }
        }

        /// <summary>
        /// 아래의 순서대로 팝업을 보여줍니다. 조건에 따라 일부 팝업만 보여줄 수 있습니다.
        /// 1. 정책 팝업
        /// 2. 마케팅 팝업
        /// 3. 비게임 이벤트 팝업
        /// </summary>
        /// <param name="callback">MidaVex.Promotion.showStartingPromotionPopups 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void ShowStartingPromotionPopups(KGResultWithDeepLinkUrlCallback callback)
        {
            // Wraps the public callback type in a System.Action; a null public callback throws
            // when invoked.
            _ShowStartingPromotionPopups((KGResult x, string y) => { callback(x, y); } );
        }
        #endregion

        #region Promotion.showEndingPromotionPopup

        private static void _ShowEndingPromotionPopup(
                System.Action<KGResult, string> callback)
        {
            using (new Logger())
            {
                string deepLinkUrl = null;
                InterfaceBroker.RequestAsync(
                    "Zinny://Promotion.showEndingPromotionPopup",
                    () =>
                    {
                        return new Dictionary<string, object>();
                    },
                    (Dictionary<string, object> content) =>
                    {
                        // Same handling as the starting popup: the URL from the ending-popup
                        // response goes to the callback.
                        deepLinkUrl = (string)content["deepLinkUrl"];
                    },
                    (KGResult result) =>
                    {
                        if (callback != null)
                        {
                            callback(result, deepLinkUrl);
                        }
                    }
                );
            }
        }

        /// <summary>
        /// 종료 팝업을 보여줍니다.
        /// </summary>
        /// <param name="callback">MidaVex.Promotion.showEndingPromotionPopup 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void ShowEndingPromotionPopups(KGResultWithDeepLinkUrlCallback callback)
        {
            // Delegates to the singular-named worker for the same request.
            _ShowEndingPromotionPopup((KGResult x, string y) => { callback(x, y); } );
        }
        #endregion

        #region Promotion.loadPromotions

        private static void _LoadPromotions(
                KGPromotionType type, System.Action<KGResult, List<KGPromotion>> callback)
        {
            // Uses the resolver form: the response handler computes the value and passes it to
            // resolver, and callback receives it with the result.
            InterfaceBroker.Request(
                "Zinny://Promotion.loadPromotions",
                () =>
                {
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    // The enum is sent as its member name through ToString.
                    param.Add("promotionType", type.ToString());

                    return param;
                },
                (content, resolver) =>
                {
                    List<KGPromotion> promotions = new List<KGPromotion>();
                    // The content must hold promotions as an object array; an empty array yields
                    // an empty list, while a missing key throws.
                    if (((object[])content["promotions"]).Length != 0)
                    {
                        // Each element must be a string-keyed dictionary, or the foreach cast
                        // throws.
                        foreach (Dictionary<string, object> item in (object[])content["promotions"])
                        {
                            promotions.Add(new KGPromotion(item));
                        }
                    }

                    resolver(promotions);
                },
                callback
            );
        }

        /// <summary>
        /// Private, so this entry point is reachable only inside the class.
        /// </summary>
        private static void LoadPromotions(KGPromotionType type, System.Action<KGResult, List<KGPromotion>> callback)
        {
            _LoadPromotions(type, callback);
        }

        /// <summary>
        /// Keys into the promotion dictionary, read by the getters below.
        /// </summary>
        private static readonly string keySequence = "seq";

        private static readonly string keyName = "name";

        private static readonly string keyBeginTime = "beginTime";

        private static readonly string keyEndTime = "endTime";

        private static readonly string keyLinkUrl = "linkUrl";

        /// <summary>
        /// The portrait and landscape getters read the vertical and horizontal image keys.
        /// </summary>
        private static readonly string keyPortraitImageUrl = "verticalImageUrl";

        private static readonly string keyLandscapeImageUrl = "horizontalImageUrl";

        private static readonly string keyApplyType = "applyType";

        #endregion

        #region Promotion.loadEndingPromotion

        private static void _LoadEndingPromotion(System.Action<KGResult, KGPromotion> callback)
        {
            InterfaceBroker.Request(
                "Zinny://Promotion.loadEndingPromotion",
                () =>
                {
                    return new Dictionary<string, object>();
                },
                (contents, resolver) =>
                {
                    // A missing or null promotion entry resolves to null rather than throwing, so
                    // callers must check for null.
                    if (contents.ContainsKey("promotion") && contents["promotion"] != null)
                    {
                        resolver(new KGPromotion((Dictionary<string, object>)contents["promotion"]));
                    }
                    else
                    {
                        resolver(null);
                    }
                },
                callback
            );
        }

        private static void LoadEndingPromotion(System.Action<KGResult, KGPromotion> callback)
        {
            _LoadEndingPromotion(callback);
        }
        #endregion

        #region Promotion.apply

        /// <summary>
        /// Sends the full dictionary from AsDictionary under the promotion key, so every field
        /// loaded into this object goes back with the request; returns the broker's future.
        /// </summary>
        private KGFuture<KGResult> _Apply(System.Action<KGResult> callback)
        {
            using (new Logger())
            {
                return InterfaceBroker.RequestAsync(
                    "Zinny://Promotion.apply",
                    () =>
                    {
                        Dictionary<string, object> request = new Dictionary<string, object>();
                        request.Add("promotion", AsDictionary());

                        return request;
                    },
                    callback
                );
            }
        }

        private void Apply(System.Action<KGResult> callback)
        {
            // Runs the request through Async.RunAsync and discards the returned future; the
            // outcome reaches only the callback.
            Async.RunAsync(() => {_Apply(callback);});
        }
        #endregion

        /// <summary>이벤트 순번 반환</summary>
        /// <returns>이벤트 순번</returns>
        public int sequence { get { return GetValueOrDefault(keySequence, -1); } }

        /// <summary>팝업 이름 반환</summary>
        /// <returns>팝업 이름</returns>
        public string name { get { return GetValueOrDefault(keyName, default(string)); } }

        /// <summary>이벤트 시작 시간 반환</summary>
        /// <returns>이벤트 시작 시간</returns>
        public long beginTime { get { return GetValueOrDefault(keyBeginTime, -1L); } }

        /// <summary>이벤트 종료 시간 반환</summary>
        /// <returns>이벤트 종료 시간</returns>
        public long endTime { get { return GetValueOrDefault(keyEndTime, -1L); } }

        /// <summary>이벤트 링크 반환</summary>
        /// <returns>이벤트 링크</returns>
        public string linkUrl { get { return GetValueOrDefault(keyLinkUrl, default(string)); } }

        /// <summary>세로영역 이미지 반환</summary>
        /// <returns>세로영역 이미지 URL</returns>
        public string portraitImageUrl { get { return GetValueOrDefault(keyPortraitImageUrl, default(string)); } }

        /// <summary>가로영역 이미지 반환</summary>
        /// <returns>가로영역 이미지 URL</returns>
        public string landscapeImageUrl { get { return GetValueOrDefault(keyLandscapeImageUrl, default(string)); } }

        /// <summary>이벤트 보상지급 방식 반환</summary>
        /// <returns>이벤트 보상지급 방식</returns>
        public KGPromotionApplyType applyType { get { return GetValueOrDefault(keyApplyType, KGPromotionApplyType.None); } }

        /// <summary>
        /// Internal, so code outside this assembly cannot build promotions directly.
        /// </summary>
        internal KGPromotion(Dictionary<string, object> dic) : base(dic) { }
    }
}
