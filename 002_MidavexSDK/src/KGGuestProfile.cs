using System.Collections.Generic;
using Midavex.SDK;

namespace Midavex.SDK
{
    /// <summary>Guest 계정 연동에 사용</summary>
    public sealed class KGGuestProfile : KGIdpProfile
    {
        /// <summary>
        /// CreateProfile builds this for idpCode Guest, matched ignoring case. Only the base
        /// profile fields are held.
        /// </summary>
        internal KGGuestProfile(Dictionary<string, object> dic) : base(dic) {}

        /// <summary>KGGuestProfile의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGGuestProfile 안에 보유하고 있는 idpCode, idpUserId, idpAccessToken을 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGGuestProfile의 idpCode, idpUserId, idpAccessToken 값</returns>
        public override string ToString()
        {
            return string.Format(
                    "<KGGuestProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2})>",
                    idpCode, idpUserId, idpAccessToken);
        }
    }
}
