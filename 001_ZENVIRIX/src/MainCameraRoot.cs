/*
 * Turns on the camera's FxPro bloom only at quality above 1, and lets callers tune bloom or hide
 * the effect object. At lower quality SetBloom does nothing.
 */
using UnityEngine;

public class MainCameraRoot : UnitySingleton<MainCameraRoot>
{
	public FxPro CameraFx;
	
	void Start ()
	{
		if(Singleton<OptionInfo>.Instance.Quality > 1)
		{
			CameraFx.enabled				= true;
			CameraFx.BloomEnabled			= true;
		}
	}

	public void SetBloom(bool enable, float power, float threshold)
	{
		if (Singleton<OptionInfo>.Instance.Quality <= 1)
			return;

		CameraFx.BloomEnabled				= enable;
		CameraFx.BloomParams.BloomIntensity	= power;
		CameraFx.BloomParams.BloomThreshold	= threshold;
	}
	
	public void SetEnable(bool bEnable)
	{
		CameraFx.gameObject.SetActive(bEnable);
	}
}
