/*
 * Battle debug panel that fast-forwards the opening cut scene through Time.timeScale, restores the
 * scale when BattleStartCutSceneManager reports the opening stopped, and toggles an FMOD reverb
 * event whose instance is kept in evt between clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleInGameTool : MonoBehaviour {

	private GameObject Root;
	public string DefaultPanel;

	public GameObject SkipCutSceneButton;
	private bool IsreverbOn;
	private FMOD.Studio.EventInstance evt;
	public Text SoundReverbText;

	public void RootInstantiate(bool isVisible)
	{

	}
	void Awake()
	{
		SkipCutSceneButton.SetActive(false);
		// If the opening is already playing, its event fired before this subscription, so the
		// handler is run directly.
		if ( Singleton<BattleStartCutSceneManager>.Instance.IsPlayingOpening == true)
			BattleCutSceneManager_OnPlayOpening();
		Singleton<BattleStartCutSceneManager>.Instance.OnPlayOpening += BattleCutSceneManager_OnPlayOpening;
		Singleton<BattleStartCutSceneManager>.Instance.OnStopOpening += BattleCutSceneManager_OnStopOpening;
	}

	void OnDestroy()
	{
		// Unsubscribing stops the singleton's events from reaching this destroyed component.
		Singleton<BattleStartCutSceneManager>.Instance.OnPlayOpening -= BattleCutSceneManager_OnPlayOpening;
		Singleton<BattleStartCutSceneManager>.Instance.OnStopOpening -= BattleCutSceneManager_OnStopOpening;
	}

	void BattleCutSceneManager_OnPlayOpening()
	{
	}
	void BattleCutSceneManager_OnStopOpening()
	{
		Time.timeScale = 1.0f;
	}

	public void SkipCutSceneButton_OnClick()
	{
		// Runs the game at 32 times normal speed until OnStopOpening sets the scale back to 1.
		Time.timeScale = 32f;
	}

	void Start()
	{
		IsreverbOn = true;
		SoundReverbText.text = "Reverb On";
	}
	public void ReverbControl()
	{
		if (IsreverbOn)
		{
		
			IsreverbOn = false;
			SoundReverbText.text = "Reverb On";
			if (evt != null)
			{
				evt.setParameterValueByIndex(0, 2); 
			}
			else
			{
				evt = FmodAudioController.Instance.playSound("UI_Battle", "Reverb", 2, Vector3.zero, false);
			}
		}
		else
		{
			IsreverbOn = true;
			SoundReverbText.text = "Reverb Off";
			if ( evt == null )
				return;
			// Stops with fade-out, releases, and clears evt so the next enabling click creates a
			// new instance.
			evt.setParameterValueByIndex(0, 0);
			evt.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			evt.release();
			evt = null;
			
		}

		// Has the FMOD Studio system process these calls now.
		FMODUnity.RuntimeManager.StudioSystem.update();
	}

}
