/*!
 * Platform에서 사용되는 enum들
 */

public enum ApplicationIdentifier : byte {
    /// <summary>
    /// Values are grouped in tens per region or login variant, iOS then Android; gaps are
    /// intentional, so keep existing numbers when adding entries.
    /// </summary>
    None                        = 0,
    ios_kakao					= 1,
    android_playstore_kakao		= 4,
    android_tstore_kakao		= 5,
    android_olleh_kakao			= 6,
    android_uplus_kakao			= 7,
    android_olleh_appfree_kakao	= 8,
    ios_en						= 11,
    android_en					= 12,
    ios_jp						= 21,
    android_jp					= 22,
    ios_zh						= 31,
    android_zh					= 32,
    ios_kakao_id				= 41,
    android_playstore_kakao_id	= 42,
    ios_kakao_ve				= 51,
    android_playstore_kakao_ve	= 52,
    ios_threekingdom            = 61,
    android_threekingdom        = 62,
    ios_googleplus              = 71,
    android_playstore_googleplus = 72,
    /// <summary>
    /// Max follows the last value, so it equals 73 and can bound the range.
    /// </summary>
    Max
}
///클라이언트 플랫폼
public enum ClientPlatform : byte {
    None            = 0,
    Game4u          = 1,
    HSP             = 2,
    QQ              = 3,
    Kakao           = 4,
    GameCenter      = 5,
    GooglePlus      = 6,
    Facebook        = 7
}

public enum LoginPath : byte {
    Normal          = 0,
    KakaoMsg        = 1,
    Challenge       = 2,
    Push            = 3,
    CashGift        = 4,
    KakaoPlusEvent  = 5,
    Championship    = 6,
    ChallengeTeam   = 7,
    Stress          = 8
}

public enum EventID
{
	None = 0,
	AppReivew = 1,
}

public enum MoneyType
{
    KRW = 1,
    USD = 2,
    JPY = 3,
}

/*
 * @brief packet ids for client to gateway
 * 
 */
public enum PID_C2G : short {
  Thrift = 20001,
  ThriftNotificationAck = 20002,
}


/*
 * @brief packet ids for client to localboxd
 * 
 */
public enum PID_C2L : short {
  /// <summary>
  /// Ping and Pong share 0 with the local box only; the gateway has no ping id here.
  /// </summary>
  Ping = 0,
  Thrift = 30001,
  ThriftNotificationAck = 30002,
}


/*
 * @brief packet ids for gateway to client
 * 
 */
public enum PID_G2C : short {
  /// <summary>
  /// Gateway replies use 20005 onward, next to the 20001 requests, while local box replies start at
  /// 10001, not near 30001.
  /// </summary>
  ThriftAck = 20005,
  ThriftNotification = 20006,
  ThriftUnhandledException = 20007,
}


/*
 * @brief packet ids for localboxd to client
 * 
 */
public enum PID_L2C : short {
  Pong = 0,
  ThriftAck = 10001,
  ThriftNotification = 10002,
  ThriftUnhandledException = 10003,
}

/// <summary>
/// 유저 로케일에 따른 상점 타입
/// </summary>
public enum StoreLocale : byte
{
    /// <summary>
    /// notyet means not checked, distinct from undetermined after checking; both precede real store
    /// regions.
    /// </summary>
    notyet = 0,
    undetermined = 1,
    kr = 2,
    jp = 3,
    cn = 4,
    tw = 5,
}
