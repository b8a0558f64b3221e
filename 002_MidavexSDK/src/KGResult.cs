/*
 * Holds the outcome of an API call as a code, a description and a message, layered on
 * Midavex.Base.KGApiResult. It also defines the numeric result codes that callers compare against
 * code. The property overrides return the base values unchanged. The constructors either set the
 * code and description directly or build the result from a response dictionary.
 */
using System.Collections.Generic;

namespace Midavex.SDK
{
    /// <summary>API 호출 시 결과 처리를 위해 사용되는 클래스 입니다.</summary>
    public class KGResult : Midavex.Base.KGApiResult
    {
        internal KGResult()
        {

        }

        /// <summary>
        /// Sets only code and description; message is not assigned here.
        /// </summary>
        internal KGResult(int code, string description)
        {
            this.code = code;
            this.description = description;
        }

        /// <summary>
        /// Builds the result from a response dictionary through the base constructor.
        /// </summary>
        internal KGResult(Dictionary<string, object> dic)
            : base(dic)
        {

        }

        /// <summary>KGResult의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGResult 안에 보유하고 있는 code, description, message를 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGResult의 code, description, message 값</returns>
        public override string ToString()
        {
            // string.Format prints a null argument as empty text, so a missing message leaves
            // "message:" with nothing after it.
            return string.Format(
                    "<KGResult(code:{0}, description:{1}, message:{2})>",
                    code, description, message);
        }

        /// <summary>KGResult의 success 여부를 반환합니다.</summary>
        /// <returns>KGResult의 success 값</returns>
        public override bool isSuccess
        {
            // Returns the base value unchanged; the base class decides success.
            get { return base.isSuccess; }
        }

        /// <summary>KGResult의 응답 코드를 반환합니다.</summary>
        /// <returns>KGResult의 code 값</returns>
        public override int code
        {
            get { return base.code; }
        }

        /// <summary>KGResult의 서버에서 응답된 결과문구입니다.(국문)</summary>
        /// <returns>ResultCode 국문</returns>
        public override string description
        {
            get { return base.description; }
        }

        /// <summary>KGResult의 ResultCode의 일부 정보가 서버에서 세부 메시지를 response한 경우에만 표시됩니다.</summary>
        /// <returns>ResultCode의 message 값</returns>
        public override string message
        {
            get { return base.message; }
        }
    }

#pragma warning disable 1591
    /// <summary>
    /// The codes group by range. Values from 200 to 503 follow HTTP status meanings. Values from
    /// 1000 to 9999 cover network, server, client, usage and cancel cases, as their names show.
    /// Negative values are gameshop order codes.
    /// </summary>
    public class KGResultCode : Midavex.Base.KGResultCode
    {
        /// <summary>
        /// Declared static readonly rather than const, so they cannot be used as switch case
        /// labels.
        /// </summary>
        public static readonly int Success = 200;
        public static readonly int BadRequest = 400;
        public static readonly int AuthFailure = 401;
        public static readonly int Forbidden = 403;
        public static readonly int NotFound = 404;
        public static readonly int NotExistData = 406;
        /// <summary>
        /// Shares 406 with NotExistData, so a code check against either name matches both.
        /// </summary>
        public static readonly int AlreadyUsedIDPAccount = 406;
        public static readonly int ConflictData = 409;
        public static readonly int InternalError = 500;
        public static readonly int ServiceUnavailable = 503;
        public static readonly int NetworkFailure = 1001;
        public static readonly int ServerTimeout = 2001;
        public static readonly int ServerException = 2002;
        public static readonly int ServerInvalidResponse = 2003;
        public static readonly int ServerConnectionFailed = 2004;
        public static readonly int InitializationFailed = 3000;
        public static readonly int NotInitialized = 3001;
        public static readonly int NotAuthorized = 3002;
        public static readonly int InvalidParameter = 4000;
        public static readonly int ClientException = 4001;
        public static readonly int InvalidState = 4002;
        public static readonly int InProgress = 4003;
        public static readonly int IdpAuthFailure = 4010;
        public static readonly int NotSupported = 5001;
        /// <summary>
        /// Internal, so callers outside this assembly cannot refer to it by name.
        /// </summary>
        internal static readonly int APINotExists = 6001;
        public static readonly int ExceedMonthlyUsage = 7001;
        public static readonly int ExceedDailyUsage = 7002;
        public static readonly int ExceedMaxUploadSize = 7003;
        public static readonly int ExceedMaxUploadNumber = 7004;
        public static readonly int MessageSettingDisabled = 7101;
        public static readonly int KakaoTalkNotInstalled = 7201;
        public static readonly int NotKakaoTalkUser = 7202;
        public static readonly int UnderAgePlayer = 7203;
        public static readonly int UserCanceled = 9001;
        public static readonly int AppTerminate = 9900;
        public static readonly int Failure = 9999;
        /// <summary>
        /// Gameshop codes are negative, unlike every other code here.
        /// </summary>
        public static readonly int GameshopPaymentServerUnstable = -3103;
        public static readonly int GameshopInvalidOrderToken = -3104;
        public static readonly int GameshopCompleteOrderFailed = -3106;
        public static readonly int GameshopInvalidAccessToken = -3107;
        public static readonly int GameshopAlreadyCompletedOrder = -3111;
    }
}
