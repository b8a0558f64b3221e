/// <summary>Tutorial tip ids (TutorialUIInfo.Tips): each value is the id of a tutorial message (LocalSwitch.GetLocalTutorialMessage), set in the tutorial's data.</summary>
public enum UI_TUTORIAL
{
}
