/*
 * Serializable tutorial data and the base component that each tutorial screen extends.
 * TutorialUIInfo holds parallel per-step arrays that TutorialPopupSystem reads at CurStepIndex.
 * TutorialUIBase hands itself to the TutorialManager in Play and exposes virtual hooks that run
 * before each step, after the title and on stop.
 */
using UnityEngine;
using System;

[Serializable]
public class MaskObject
{
    public GameObject Obj;
    public bool IsScrollPanel = false;
    public bool IsScrollItem = false;
    public int ScrollItemIndex = 0;

    public bool IsButtonBlock = false;
    public string ButtonName;

    public MaskObject()
    {

    }
}

[Serializable]
public class MaskObjectList
{
    public System.Collections.Generic.List<MaskObject> objs;
    public int SceneIndex = 0;
    public bool TouchNext = false;
    public bool IsFinish = false;

	public MaskObjectList()
	{
		
	}
}

[Serializable]
public class TutorialUIInfo
{
	/// <summary>
	/// TipDirections sets the step count; Tips and ObjectNames need an entry for each step, while
	/// BoxIndicator may be shorter or empty.
	/// </summary>
	public TutorialPopupSystem.Direction[] TipDirections;
	public UI_TUTORIAL[] Tips;
	public string[] ObjectNames;
	public string[] BoxIndicator;

	public TutorialUIInfo()
	{

	}
}
    
public class TutorialUIBase : MonoBehaviour
{
	public TutorialCode				TutorialCode;
	public TutorialUIInfo			TutorialInfo;
    public bool ShowTitle = true;
    public bool ShowInfo = true;
    [NonSerialized]
	public bool						CompleteRpc = false;
	[NonSerialized]
	public bool						CloseToast = false;
	[NonSerialized]
	public bool						ShowForm = false;
	
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public vt_PlayerItem MakeWeaponTutorialData(int itemId)
	{
		vt_PlayerItem item = vt_PlayerItem.CreateTutorialItem(Cache.Me.SelectedPlayer.PlayerId, itemId, 1);
		return item;
	}
	
	public bool CheckTutorial()
	{
		bool skip = Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode);

		// Returns the negation of the manager's CheckTutorial result.
		return !skip;
	}
	
	public virtual void Play()
	{
		Singleton<TutorialManager>.Instance.PlayTutorial(this);
	}
	
	public virtual void OnPrePlay(int step)
	{
		
	}
	
	public virtual void OnStopCallback()
	{
		
	}	
	
	public virtual void OnFinishTitleAnimation()
	{
		
	}
}
