/*
 * Plays battle UI sound effects as one-shot events from the UI_Battle bank through
 * FmodAudioController. Each method passes either a fixed event name or one given by the caller,
 * and always passes zero as the last argument.
 */
using UnityEngine;
using FMOD.Studio;

public class FmodBattleUISoundPlayer
{
	static string bankName = "UI_Battle";

	public static void PlayReloadSound()
	{
		FmodAudioController.I.playOneShot( bankName , "UI_Arrow_Reload" , 0 );
	}
	
	//화살 줍기 효과음
	public static void PlayArrowPickSound()
	{
		FmodAudioController.I.playOneShot( bankName , "UI_Arrow_Pick" , 0 );
	}
	
	public static void PlayCutsceneNameSound()
	{
		FmodAudioController.Instance.playOneShot( bankName , "UI_Cutscene_Name" , 0 );
	}
	
	public static void PlayEmoticoniInfoSound( string soundName )
	{
		FmodAudioController.Instance.playOneShot( bankName , soundName , 0 );
	}
	
	public static void PlayHeadShotSound( int index )
	{
		string sound = null;
		// Index 0 to 7 picks one of eight voice events. Any other index leaves sound null, and
		// that null is still passed to playOneShot.
		switch( index )
		{
		case 0: sound = "UI_Head_V";break;
		case 1: sound = "UI_Double_V";break;
		case 2: sound = "UI_Triple_V";break;
		case 3: sound = "UI_Crazy_V";break;
		case 4: sound = "UI_Killer_V";break;
		case 5: sound = "UI_Beast_V";break;
		case 6: sound = "UI_Monster_V";break;
		case 7: sound = "UI_Devil_V";break;
		}
		FmodAudioController.I.playOneShot( bankName , sound , 0 );
	}
}
