/*
 * When this object is disabled, turns on TargetEffect if it is assigned and plays the
 * target-success sound once.
 */
using UnityEngine;

public class TutorialTargetEffect : MonoBehaviour
{
	public GameObject		TargetEffect;

	void OnDisable()
	{
		if ( TargetEffect != null ) {
			TargetEffect.SetActive(true);
			FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Target_Success", 0f);
		}
	}
}
