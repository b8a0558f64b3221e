/// <summary>
/// Rival ranking tutorial handler with no behaviour of its own; each override only calls the
/// TutorialUIBase method.
/// </summary>
public class TutorialUIRivalRanking : TutorialUIBase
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
	}

	public override void OnPrePlay(int step)
	{
		base.OnPrePlay(step);
	}
}
