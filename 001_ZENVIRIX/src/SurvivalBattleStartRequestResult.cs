using System;

/// <summary>
/// 서바이벌 시작요청 결과
/// </summary>
[Serializable]
public class SurvivalBattleStartRequestResult
{
    /// <summary>
    /// 유저 데이터
    /// </summary>
    public SurvivalUserData mUserData;

    /// <summary>
    /// 생존모드 시작 시각
    /// </summary>
    public DateTime survivalStartDate = new DateTime();

    /// <summary>
    /// A parameterless constructor leaves mUserData null and the start date at DateTime's default.
    /// </summary>
    public SurvivalBattleStartRequestResult()
    { }

    /// <summary>
    /// Stores the given user data and start time as they are passed in, with no checks.
    /// </summary>
    public SurvivalBattleStartRequestResult(SurvivalUserData _data, DateTime _date)
    {
        mUserData = _data;
        survivalStartDate = _date;
    }
}
