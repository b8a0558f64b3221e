/*
 * Arena tutorial whose Play, stop and pre-play hooks only forward to TutorialUIBase unchanged.
 */
using UnityEngine;

public class TutorialUIArena : TutorialUIBase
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
