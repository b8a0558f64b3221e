/// <summary>
/// Skill tutorial handler that, when stopped, switches the SkillStatForm given through SetForm to
/// tab 2, so SetForm must run before the stop callback.
/// </summary>
public class TutorialUISkill : TutorialUIBase
{
	private SkillStatForm Form;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetForm(SkillStatForm form)
	{
		Form = form;
	}

	public override void Play()
	{
		base.Play();
	}

	public override void OnStopCallback()
	{
		base.OnStopCallback();
		Form.OnTabClick(null, 2);
	}

	public override void OnPrePlay(int step)
	{
		base.OnPrePlay(step);
	}
}
