/// <summary>
/// Names survival toast message kinds, numbered 0 to 2.
/// </summary>
public enum ESurvivalToastMsg{
	KillMsg,
    TimeMsg,
	UpdateUserCnt
}
