using System.Collections.Generic;
using Midavex.SDK;

namespace Midavex.SDK
{
    /// <summary>Google 계정 연동에 사용</summary>
    public sealed class KGGoogleProfile : KGIdpProfile
    {
        /// <summary>
        /// CreateProfile builds this for idpCode Google, matched ignoring case. It holds only the
        /// base profile fields.
        /// </summary>
        internal KGGoogleProfile(Dictionary<string, object> dic) : base(dic) {}

        /// <summary>KGGoogleProfile의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGGoogleProfile 안에 보유하고 있는 idpCode, idpUserId, idpAccessToken을 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGGoogleProfile의 idpCode, idpUserId, idpAccessToken 값</returns>
        public override string ToString()
        {
            return string.Format(
                    "<KGGoogleProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2})>",
                    idpCode, idpUserId, idpAccessToken);
        }
    }
}
