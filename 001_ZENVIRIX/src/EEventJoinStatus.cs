/// <summary>
/// Orders an event's join states from 0 (BeforeJoin) to 4 (CannotJoin).
/// </summary>
public enum EEventJoinStatus
{
    BeforeJoin,
    Joined,
    Achieved,
    Completed,
    CannotJoin
}
