/*
 * Reads build_info.txt from the streaming assets folder without blocking and hands the callback
 * either the file text or the load error. GetBuildInfoAsync starts a coroutine on this singleton
 * component. The coroutine builds a file URL, loads it with WWW and calls onDone exactly once.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class BuildInfo : UnitySingleton<BuildInfo>
{
    public void GetBuildInfoAsync(System.Action<string> onDone)
    {
		StartCoroutine(ReadBuildInfo(onDone));
	}

	private IEnumerator ReadBuildInfo(System.Action<string> onDone)
	{   
        var prefFile = "build_info.txt";

		var url = prefFile;
		if(prefFile.IndexOf("://") == -1)
		{
			string streamingAssetsPath = Application.streamingAssetsPath;
			// When streamingAssetsPath comes back empty, the path is rebuilt from dataPath plus
			// StreamingAssets.
			if (streamingAssetsPath == string.Empty) {
				streamingAssetsPath = Application.dataPath + "/StreamingAssets/";
			}
			url = Path.Combine(streamingAssetsPath, prefFile);
		}

		if(Application.platform != RuntimePlatform.OSXWebPlayer && Application.platform != RuntimePlatform.WindowsWebPlayer && !url.Contains("://"))
		{
			url = "file://" + url;
		}
		
		var www = new WWW(url);		
		yield return www;
		
		// Both branches pass a plain string, so callers cannot tell an error message from file
		// content by type.
		if (! string.IsNullOrEmpty(www.error))
        { 			
			onDone(www.error); 
		}
		else
		{
			onDone(www.text);
		}
		
	}   
}
