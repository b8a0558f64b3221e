/*
 * Base for popups. Show activates the object, ensures rootMain through ShowForm, localizes and
 * tweens it, then registers with rootMain when isRegisterFlag is set. OnHide, UnRegist and
 * OnDestroy unregister it. OnClose and DelayClose end in Close, which hands the object to
 * GameObjectAllocator instead of freeing it.
 */
using UnityEngine;

public abstract class BaseDialog : MonoBehaviour
{
	public virtual EPopUpType Type { get { return EPopUpType.MAX; } }
	protected  BaseFormScene rootMain;
	public BaseFormScene Root { get { return rootMain;} }
	protected bool  mIsShow;
	public bool IsShow { get {return mIsShow;} }
	
	public bool isRegisterFlag = true;
	
	public virtual void Show()
	{
		gameObject.SetActive(true);
		mIsShow = true;
		ShowForm();
		
		EndIgnore();
		
		if (isRegisterFlag)
			rootMain.RegisterDialog(this);
	}
	
	public virtual void OnHideAnim()
	{
		UITweener[] tws = gameObject.GetComponentsInChildren<UITweener>();
		foreach(UITweener tw in tws)
		{
			tw.ResetToBeginning();
			tw.PlayReverse();
		}
	}

	public void DelayClose(float delay)
	{
		OnHideAnim();
		// Invoke finds the method by name, so renaming Close breaks delayed closing.
		Invoke("Close",delay);
	}
	
	public virtual void OnHide()
	{	
		// This guard makes a second OnHide a no-op, so unregistering happens once per showing.
		if (!mIsShow)	return;
		
		mIsShow = false;
		NGUITools.SetActive(gameObject, false);
		
		if (isRegisterFlag && rootMain != null)
			rootMain.UnRegisterDialog(this);
	}		
	
	public void UnRegist()
	{
		if (isRegisterFlag && rootMain != null)
			rootMain.UnRegisterDialog(this);
	}
	
	void EndIgnore()
	{
		//Event
        if (EPopUpType.Popup_ReconnectPopup == Type)
        {
			LobbyMainForm form = UIManager.BaseScene.GetActiveForm<LobbyMainForm>();
			if (form == null)
				form = UIManager.BaseScene.GetPrevForm<LobbyMainForm>();
			
            if (form != null) 
                LobbyPopupController.EndIgnore();
        }
	}
	
	void OnDestroy()
	{
		if (isRegisterFlag && rootMain != null)
			rootMain.UnRegisterDialog(this);
	}

	public virtual void OnBack()
	{
		OnClose();
		Debug.LogError("Base Dialog OnBack");
	}
	public virtual void OnClose()
	{
		mIsShow = false;
		Close();
	}

	public void ShowForm()
	{
		if (rootMain == null)
			rootMain = UIManager.BaseScene;

		rootMain.LanguageConvert(gameObject);
		TweenPlay(gameObject);
	}

	void Close()
	{
		//해제하지 않고 Main씬 root에 파괴 캐싱 => 재사용
		if (this != null)
		{
			GameObjectAllocator.Destroy(gameObject, true);
		}
	}

	static public void TweenPlay(GameObject go)
	{
		go.SetActive(true);

		// Only tweens on go itself play forward, while OnHideAnim reverses tweens on children too.
		UITweener[] tweens = go.GetComponents<UITweener>();
		foreach(UITweener tween in tweens)
			tween.PlayForward();
	}	
}
