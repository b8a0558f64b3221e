/*
 * Holds an identity-provider login result: the id, token and provider profile given to the
 * constructor, plus a LoginCode worked out once from the profile's idpCode string.
 */
using UnityEngine;
using System;
using Midavex.SDK;

public class KakaoLoginInfo
{
    public KakaoLoginInfo(KGIdpProfile _idpInfo, string _id, string _token)
    {
        Id = _id;
        Token = _token;
        IdpInfo = _idpInfo;

        // This must run after IdpInfo is assigned, because the mapping reads IdpInfo.idpCode. If
        // the code matches none of the known strings, IdpCode keeps the enum's default value.
        idpCodeStringToEnum();
    }

    public string Id { get; private set; }
    public string Token { get; private set; }

    public LoginCode IdpCode { get; private set; }

    public KGIdpProfile IdpInfo { get; private set; }
    void idpCodeStringToEnum()
    {
        if (IdpInfo.idpCode.Equals(KGIdpCodeString.Kakao))
            IdpCode = LoginCode.Kakao;
        else if (IdpInfo.idpCode.Equals(KGIdpCodeString.Facebook))
            IdpCode = LoginCode.Facebook;
        else if (IdpInfo.idpCode.Equals(KGIdpCodeString.Google))
            IdpCode = LoginCode.GooglePlay;
        else if (IdpInfo.idpCode.Equals(KGIdpCodeString.AppleGameCenter))
            IdpCode = LoginCode.GameCenter;
        else if(IdpInfo.idpCode.Equals(KGIdpCodeString.Guest, StringComparison.CurrentCultureIgnoreCase))
            IdpCode = LoginCode.KakaoGuest;
    }
}
