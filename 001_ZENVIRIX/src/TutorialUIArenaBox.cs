/*
 * Arena box tutorial that starts like the base class, then tells the manager that its own
 * TutorialCode is finished right after Play.
 */
using UnityEngine;

public class TutorialUIArenaBox : TutorialUIBase
{
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public override void Play()
	{
		base.Play();

		Singleton<TutorialManager>.Instance.FinishedTutorial(this.TutorialCode);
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
