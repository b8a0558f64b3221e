/*
 * SmokePlay deactivates, then reactivates the smoke object, so it restarts even when already on.
 */
using UnityEngine;

public class LobbyFXController : MonoBehaviour {

	public GameObject ActiveFx; 
	public GameObject smokeFx;

	void InitFx(){
		smokeFx.SetActive(false);
    }

	public void SmokePlay(){
		InitFx();
		smokeFx.SetActive(true);		
    }
}
