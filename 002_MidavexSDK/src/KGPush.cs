/*
 * Reads and sets push notification settings through InterfaceBroker: IsEnablePush is a synchronous
 * get, while EnablePush sends an asynchronous request and reports through a callback.
 */
using Midavex.Base.Unity;
using Midavex.SDK.Internal;
using Midavex.Internal;

namespace Midavex.SDK
{
    /// <summary>MidaVex.Push API에서 사용되는 클래스 입니다.</summary>
    public sealed class KGPush
    {
        #region Push.isEnablePush

        /// <summary>
        /// 푸시 사용여부를 가져옵니다.
        /// </summary>
        /// <param name="pushOption">푸시 타입</param>
        /// <returns>푸시 사용여부</returns>
        public static bool IsEnablePush(KGPushOption pushOption)
        {
            var handlerName = "Zinny://Push.isEnablePush";
            var args = new System.Collections.Generic.Dictionary<string, object>();
            // The option travels as its enum member name in lower case, the same form EnablePush
            // sends.
            args.Add("pushOption", pushOption.ToString().ToLower());

            // Returns the broker's reply as a bool, with no callback involved.
            return InterfaceBroker.RequestGet<bool>(handlerName, args);
        }
        #endregion

        #region Push.enablePush
 
        /// <summary>
        /// Returns the broker's future, which EnablePush ignores; results reach the caller only
        /// through the callback.
        /// </summary>
        private static KGFuture<KGResult> _EnablePush(
                KGPushOption pushOption, bool enable, System.Action<KGResult> callback)
        {
            using (new Logger())
            {
                return InterfaceBroker.RequestAsync(
                    "Zinny://Push.enablePush",
                    () =>
                    {
                        System.Collections.Generic.Dictionary<string, object> request = new System.Collections.Generic.Dictionary<string, object>();
                        request.Add("pushOption", pushOption.ToString().ToLower());
                        request.Add("enable", enable);

                        return request;
                    },
                    callback
                );
            }
        }

        /// <summary>
        /// 푸시 사용여부를 설정합니다.
        /// </summary>
        /// <param name="pushOption">푸시 타입</param>
        /// <param name="enable">푸시 사용여부</param>
        /// <param name="callback">MidaVex.Push.enablePush 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void EnablePush(KGPushOption pushOption, bool enable, KGResultCallback callback)
        {
            // The public callback is called without a null check, so passing null throws when the
            // result arrives.
            _EnablePush(pushOption, enable, (KGResult x) => { callback(x); } );
        }
        #endregion
    }

}
