using System;

/// <summary>
/// A single advertising provider: preload, check readiness, then show.
/// </summary>
public interface IntfAdvertise {
    //KAKAO 처럼 광고 종류별 쿨타임을 가지는 경우 Kind 별로 계산
    EAdsKind Kind { get; }

    void reset();

    /// <summary>
    /// a_actResult reports through a bool whether the ad was shown.
    /// </summary>
    void show(string a_userId, string a_strZoneID, Action<bool> a_actResult);

    /// <summary>
    /// 미리 로딩 초기화
    /// </summary>
    void preLoad();

    /// <summary>
    /// 광고 ready 상태 체크
    /// </summary>
    bool isReady();

    /// <summary>
    /// 광고 종료.. 필요한 곳에 호출해야 한다. 
    /// </summary>
    void onDestroy();
}
