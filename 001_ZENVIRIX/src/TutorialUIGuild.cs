/// <summary>
/// Guild tutorial handler that defers to the base class and, after the base stop callback, calls
/// GuildForm.CheckPopupMsgs.
/// </summary>
public class TutorialUIGuild : TutorialUIBase
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Play()
	{
		base.Play();
	}

	public override void OnStopCallback()
	{
		base.OnStopCallback();
		GuildForm.CheckPopupMsgs();
	}

	public override void OnPrePlay(int step)
	{
		base.OnPrePlay(step);
	}
}
