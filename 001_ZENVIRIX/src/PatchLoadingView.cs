/*
 * Cycles patch-screen images with a crossfade. StartSlide shows Loading01 in the first texture.
 * Every DelayTime seconds, FixedUpdate loads the next image into the second texture and fades the
 * first out over FadeTime. Afterwards onFinishChange copies the new image to the first texture and
 * restores both alphas.
 */
using UnityEngine;

public class PatchLoadingView : MonoBehaviour
{
	public UITexture[] uiTexture;

	public int MaxCount = 4;
	
	public float DelayTime = 4f;
	public float FadeTime = 1f;
	
	private int currentIndex = 0;
	private float elaspedTime = 0.0f;
	
	private bool bStart = false;
	
	public void StartSlide()
	{
		bStart = true;
		GetComponent<UITexture>().enabled = false;
		
		currentIndex = 1;
		Texture2D tex = ResourceLoader.LoadType<Texture2D>("Loading01", "patchimage.assetbundle");
        uiTexture[0].mainTexture = tex;
		uiTexture[0].enabled = true;
	}
	
	void FixedUpdate ()
	{
		if(!bStart)
			return;
		
		elaspedTime += Time.deltaTime;
		
		if(elaspedTime > DelayTime)
		{
			elaspedTime = 0;
			
			currentIndex++;
			// With MaxCount 4 the images run 1, 2, 3, 4, then 1 again; the format pads each index
			// to two digits, as in Loading03.
			if(currentIndex > MaxCount)
				currentIndex = 1;
			
			ChangeTexture(currentIndex);	
		}
	}
	
	private void ChangeTexture(int index)
	{
		string bundleName = string.Format("Loading{0:00}", index);
		
        Texture2D tex = ResourceLoader.LoadType<Texture2D>(bundleName, "patchimage.assetbundle");
        uiTexture[1].mainTexture = tex;
		uiTexture[1].enabled = true;
		
		TweenAlpha tween = TweenAlpha.Begin(uiTexture[0].gameObject, FadeTime, 0f);
		tween.onFinished.Add(new EventDelegate(delegate()
			{
				onFinishChange();
			}));
	}
	
	private void onFinishChange()
	{
        uiTexture[0].mainTexture = uiTexture[1].mainTexture;
        uiTexture[0].alpha = 1f;
		
		uiTexture[1].enabled = false;
		uiTexture[1].alpha = 1f;
		
	}
	
}
