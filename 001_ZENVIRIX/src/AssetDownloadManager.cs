/*
 * A persistent singleton that coordinates asset downloading with the game's UDW system component,
 * which Awake fetches from GameManager. Init stores the file set number in PlayerPrefs and sets
 * Completed. OnProgress copies a WWW request's progress into a field while the request runs. The
 * popup helpers show a label-only system popup through UIManager. OnPause and OnResume forward to
 * the cached UDW component, so they rely on Awake having run on the surviving instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public sealed class AssetDownloadManager : UnitySingletonPersistent<AssetDownloadManager>
{
	[HideInInspector]
	public bool Completed;
    public bool isOfflieProxy = false;

    private UdwSystemComponent udwSystem;

	private float fileDownloadProgress = 0;
	private bool fileDownloadComplete = false;
	private int UdwFileSetNo;

    /// <summary>
    /// Returns early when the base class flags this instance with isAwakeDestroy, so only a
    /// non-flagged instance caches udwSystem.
    /// </summary>
    protected override void Awake ()
	{
		base.Awake();
		if (isAwakeDestroy)
		{
			return;	
		}

        udwSystem = UnitySingletonPersistent<GameManager>.I.UdwSystem;
	}

	public IEnumerator Init(MonoBehaviour listener, AssetDownloadStatus status){
        PlayerPrefs.SetInt("UDW_UPDATE_FILE_SET_NO", UdwFileSetNo);
        Completed = true;
        yield return null;
    }

	/// <summary>
	/// Samples progress every 0.1 s; the loop stops once progress reaches 1, so the stored value is
	/// the last sample below 1. After each wait, a non-null error ends the loop early.
	/// </summary>
	public IEnumerator OnProgress(WWW www){
		while (www.progress < 1)
		{
			fileDownloadProgress = www.progress;
			yield return new WaitForSeconds(0.1f);
			if (www.error != null)
            {
                break;
            }
        }
    }
		
    /// <summary>
    /// Shows the popup only when the current scene manager is a LoadingSceneManager; otherwise it
    /// does nothing. The coroutine finishes on its first step.
    /// </summary>
    public IEnumerator CreatePopupCoroutine(string title, string contents, Action onClick = null)
    {
        SceneManager scene = UnitySingletonPersistent<GameManager>.Instance.GetSceneManager();
        if (scene is LoadingSceneManager)
            CreatePopup(title, contents, onClick);
        yield break;
    }

    /// <summary>
    /// Both branches make the same UIManager call, so the popup appears whatever the scene type.
    /// onClick is passed through and may be null.
    /// </summary>
    public void CreatePopup(string title, string contents, Action onClick)
    {
        SceneManager scene = UnitySingletonPersistent<GameManager>.Instance.GetSceneManager();
        if (scene is LoadingSceneManager)
        {
            LoadingSceneManager loadingScene = (LoadingSceneManager)scene;

            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(title, contents, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY,
                onClick);
        }
        else
        {
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(title, contents, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY,
                onClick);
        }
    }

	public void OnResume()  
	{
        udwSystem.OnResume();
	}

	public void OnPause()
	{
        udwSystem.OnPause();
	}
}


public class AssetDownloadStatus{
	public bool existError;
	public bool completed;
	public float progress;
	public string fileName;
	public string error;
}
