/// <summary>
/// Names how a match opponent is supplied; RealUser is 0, so an unset value means a real user.
/// </summary>
public enum EBotMatchType
{
    RealUser,
    Handycap,
    Fair,
    AiTest,
    RaidBoss
}
