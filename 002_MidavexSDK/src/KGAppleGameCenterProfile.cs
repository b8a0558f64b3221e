using System.Collections.Generic;
using Midavex.SDK;

namespace Midavex.SDK
{
    /// <summary>Apple 계정 연동에 사용</summary>
    public sealed class KGAppleGameCenterProfile : KGIdpProfile
    {
        /// <summary>
        /// CreateProfile builds this for idpCode AppleGameCenter, matched ignoring case. It adds no
        /// fields to the base profile.
        /// </summary>
        internal KGAppleGameCenterProfile(Dictionary<string, object> dic) : base(dic) {}

        /// <summary>KGAppleGameCenterProfile의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGAppleGameCenterProfile 안에 보유하고 있는 idpCode, idpUserId, idpAccessToken을 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGAppleGameCenterProfile의 idpCode, idpUserId, idpAccessToken 값</returns>
        public override string ToString()
        {
            return string.Format(
                    "<KGAppleGameCenterProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2})>",
                    idpCode, idpUserId, idpAccessToken);
        }
    }
}
