/*
 * On Awake, creates an Android plugin object and passes it the current Unity activity. IsEmulator
 * then has the plugin run three checks for each code in l_EmulDetection.List, stopping at the
 * first code that matches and recording it; OnReceiveEmulResult can also set the flag from a
 * message.
 */
using System;
using UnityEngine;

public class EmulatorDetector : UnitySingletonPersistent<EmulatorDetector>
{
    [System.NonSerialized]
    private AndroidJavaObject PluginClass;
    private bool IsEmul = false;
    private bool IsShowLog = false;
    [System.NonSerialized]
    public string DetectedEmulatorCode = string.Empty;

    protected override void  Awake()
    {
        base.Awake();

        PluginClass = new AndroidJavaObject("com.pelvedex.utils.EmulatorDetectorActivity");
        if (PluginClass != null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");			
            PluginClass.Call("SetUnityActivity", jo, IsShowLog);
        }
    }
	
	public bool IsEmulator()
	{
		var list = l_EmulDetection.List;
		if (list != null)
		{
			for(int i=0; i<list.Count; i++)
			{				
				if (PluginClass!=null)
				{
					// Bool |= runs all three checks for a code, and once the flag is true it never
					// goes back to false.
					IsEmul |= PluginClass.Call<bool>("CheckRunningSerivce", list[i].Code);
					IsEmul |= PluginClass.Call<bool>("CheckRunningAppProcess", list[i].Code);
					IsEmul |= PluginClass.Call<bool>("CheckRCFileName", list[i].Code);

					if (IsEmul)
					{
						DetectedEmulatorCode = list[i].Code;
						break;
					}
				}	
			}
		}	
		return IsEmul;
	}
	
	public void Destroy()
	{
		if (PluginClass != null)
			PluginClass.Call ("Destroy");
	}

	public void OnReceiveEmulResult(string isCorrect) {
		// Only the exact, case-sensitive "TRUE" changes the flag.
		if (isCorrect.Equals("TRUE")) {
			IsEmul = true;
		}
	}
}
