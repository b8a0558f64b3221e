/// <summary>
/// Client error codes grouped in blocks of a thousand, one block per area. Each Base member, and
/// AI, shares its value with the first error in its block, so Enum.ToString on such a value may
/// return either name.
/// </summary>
public enum Hwal2ClientErrorCode {
	None = 0,
	GameDatabaseBase = 1000,
	GameDatabaseItemNotFoundException = 1000,
	UdwBase = 2000,
	UdwStatusErrorException = 2000,
	UdwMaintenanceException = 2001,
	UdwNotFindMessage = 2002,
	UdwNotFindCode = 2003,
	UdwNotFindUrl = 2004,
	UdwNotFindData = 2005,
	UdwWWWRequestException = 2006,
	AI = 3000,
	AIStunDuplicateCall = 3000,
	AINotInBattle = 3001,
	AISkyBoxCtrlIsNull = 3002,
	AISkyBoxPhaseOutOfIndexBoundary = 3003,
	AIAngryDuplicateCall = 3004,
	AIChangeSpeedValue = 3005,
	ConnectBase = 4000,
	GoogleConnectFailed = 4000,
	GameCenterConnectFailed = 4001,
	FacebookConnectFailed = 4002,
}
