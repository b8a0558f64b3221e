/*
 * Plays a one-shot from the "UI" bank when the button is clicked, with the event name taken from
 * the first l_InterfaceSound row whose ButtonName starts the object's name.
 */
using UnityEngine;


public class FmodUIButtonSoundPlayer : MonoBehaviour 
{
	[SerializeField]
	private string SoundName;

	private l_InterfaceSound uiSoundInfo;
	private string BankName = "UI";

	void Awake()
	{
		if(l_InterfaceSound.List == null) return;

		string gameObjectName = gameObject.name;
		
		// The match is by prefix, so "Button_OK_2" matches a row named "Button_OK", and the first
		// matching row in the list is used.
		uiSoundInfo = l_InterfaceSound.List.Find((x) => gameObjectName.StartsWith(x.ButtonName));
		
		if(uiSoundInfo == null) return;

		// The serialized SoundName is only replaced when a row matches.
		SoundName = uiSoundInfo.AudioName;
	}

	void OnClick()
	{
		PlaySound();
	}

	public void PlaySound()
	{
		if(StringUtilEx.IsNullOrEmpty(BankName) || StringUtilEx.IsNullOrEmpty(SoundName))	return;

		FmodAudioController.Instance.playOneShot(BankName, SoundName, 0);
	}
}
