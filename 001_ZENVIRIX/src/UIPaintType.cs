/// <summary>
/// Form kinds that TutorialManager checks before a tutorial starts: over P2M, the lobby main form,
/// the popups that are open are closed first so that none stays over the tutorial.
/// </summary>
public static class UIPaintType
{
    public const EFormType P2M = EFormType.LobbyMainForm2;
}
