/*
 * Wraps the lobby's main camera, found by name along with its root. The constructor parents the
 * camera under the root, parks it at a far position, turns off the blur effect and deactivates the
 * camera, so callers must call SetActive(true) before it renders.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class LobbyCameraHandler
{
	public Camera MainCamera { get; private set;}
		
	private BlurOptimized BlurOpti;
	
	private GameObject rootCamera;
	
	public LobbyCameraHandler()
	{
		MainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();		
		rootCamera = GameObject.Find("MainCameraRoot").gameObject;
		
		MainCamera.transform.parent = rootCamera.transform;

		MainCamera.transform.position = new Vector3(2000,2000,1000);
	
		if(BlurOpti == null) {
			BlurOpti = MainCamera.gameObject.GetComponent<BlurOptimized>();
			BlurOpti.enabled = false;
		}
		
		SetActive(false);
	}
	
	public void SetBlur(bool enable)
	{
		if(BlurOpti == null)
			return;
		
		if(enable == false){
			BlurOpti.enabled = false;
		}
		else{
			// Blur is turned on only when the quality option is above zero; turning it off always
			// applies.
			if(Singleton<OptionInfo>.I.Quality > 0){
				BlurOpti.enabled = enable;
		}
	}
		
	}
	
	public void SetActive(bool isActive)
	{
		MainCamera.gameObject.SetActive(isActive);
	}
	
	public void SetTransform(Transform trans)
	{
		MainCamera.transform.position = trans.position;
		MainCamera.transform.rotation = trans.rotation;
	}
	
	public void SetRootTransform(Transform trans)
	{
		rootCamera.transform.position = trans.position;
		rootCamera.transform.rotation = Quaternion.identity;
	}
	
	public void Destroy()
	{
		
	}
}
