/*
 * A persistent singleton loading screen that picks a background prefab for each loading type,
 * drives a progress slider with percent text and a message label, and shows a random tip. Show is
 * the entry point. It resets the progress bar, rebuilds the background through DisplayLoadingBG
 * only when the type changes, and turns off the base scene's UI camera when form scenes exist.
 * SetImage, SlideStart and ClosePVPLoading act on the loadingBG that Show created, so Show must
 * run first. OnClose turns the camera back on and destroys the background and this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingViewer : UnitySingletonPersistent<LoadingViewer>
{
	public const string LoadingLobbyInitPath = "sa2";
	public const string LoadingBGPrefabPath = "sa";
	public const string Loading2DPath = "loading2D";
	public const string Loading3DPath = "loading3D";
	public const string LoadingPatchPath = "loadingPatch";

	public UISlider progressiveSlider;
	public UILabel loadMsg;
	public UILabel filePer;
	public Transform uiRoot;

	public GameObject LoadingBar;
	public GameObject LoadingAnim;
	public UITexture	BackGround;
	public GameObject Mask;
	public SurvivalMatchingRoomForm matchingRoomForm;

	private bool m_isProgressShow = false;
	public bool isProgressShow { get { return m_isProgressShow; } private set { m_isProgressShow=value; } }
	
	private ArenaLoading arenaLoading;
	private GameObject loadingBG;

	public enum E_TYPE
	{
		None,
		Common,
		Patch,
		Battle,
		BattleEnd,
		LobbyInit,
		Survival,
		SurvivalEnd,
	}
	private E_TYPE m_currentType;
	public E_TYPE currentType{ get { return m_currentType; } private set{ m_currentType=value;} }

	private bool isLoginLoading = true;
	public bool IsLoginLoading
	{
		get{ return isLoginLoading;}
		set{ isLoginLoading = value;}
	}

	public float SliderValue
	{
		get { return progressiveSlider.value; }
		set { progressiveSlider.value = value;}
	}

	/// <summary>
	/// True only when the current type is Battle or Survival and the cached battle mode is PvP or
	/// Survival; in that case Show has set arenaLoading from the 3D prefab.
	/// </summary>
	public bool IsPVP
	{
		get
		{
			if (currentType == E_TYPE.Battle || currentType == E_TYPE.Survival)
			{
				if(Cache.Status.CurrentBattleMode == BattleMode.PvP ||
				   Cache.Status.CurrentBattleMode == BattleMode.Survival)
				{
					return true;
				}
			}

			return false;
		}
	}

	protected override void Awake()
	{
		base.Awake();

		if (isAwakeDestroy)
			return;

		NGUITools.SetActive(LoadingBar, false);
	}

	/// <summary>
	/// When the screen is not PvP or has no arena instance, returns false with delayTime 0.
	/// Otherwise it hides the bar and gives back the arena's play time, so the caller can wait that
	/// long before closing.
	/// </summary>
	public bool ClosePVPLoading(out float delayTime)
	{
		delayTime = 0;
		if (!IsPVP || arenaLoading == null)
			return false;

		ShowProgress(false);
		delayTime = arenaLoading.PlayTime;
		arenaLoading.PlayLoadingAnim(delayTime);
		return true;
	}
	
	public void ShowProgress(bool bShow)
	{
		isProgressShow = bShow;
		SliderValue = 0;
		NGUITools.SetActive(LoadingBar, bShow);
	}
	
	/// <summary>
	/// A change in visibility picks a new tip before the bar resets. A repeated call with the same
	/// type stops after the reset, so the background is not rebuilt.
	/// </summary>
	public void Show(bool bShow, E_TYPE eType)
	{
		BGMPlayer.StopAmSound();

		if(isProgressShow != bShow)
			InitTipLoadingMessage();
		
		isProgressShow = bShow;
		ShowProgress(bShow);
        SetTipLoadingProgress(0);
		
		if (currentType == eType)
			return;
		
		LoadingAnim.SetActive(false);
		
		// PvP and Survival battles use the 3D arena prefab and hide the shared background texture.
		// Other battles and end screens create the 2D prefab but keep it hidden until SetImage
		// turns it on.
		if (eType == E_TYPE.Battle || eType == E_TYPE.Survival)
		{
			if(Cache.Status.CurrentBattleMode == BattleMode.PvP ||
			   Cache.Status.CurrentBattleMode == BattleMode.Survival)
			{
				DisplayLoadingBG( 3 );
				arenaLoading = loadingBG.GetComponent<ArenaLoading>();
				BackGround.enabled = false;
			}
			else
			{
				DisplayLoadingBG( 2 );
				loadingBG.SetActive(false);
				BackGround.enabled = true;
			}
		}
		else if (eType == E_TYPE.BattleEnd || eType == E_TYPE.SurvivalEnd)
		{
			DisplayLoadingBG( 2 );
			loadingBG.SetActive(false);
			BackGround.enabled = true;
		}
		else if (eType == E_TYPE.Patch)
		{
			DisplayLoadingBG( 1 );
			BackGround.enabled = true;
			Mask.SetActive(false);
		}
		else if (eType == E_TYPE.LobbyInit)
		{
			DisplayLoadingBG( 4 );
			LoadingAnim.SetActive(true);
			BackGround.enabled = true;
			Mask.SetActive(false);
		}
		else
		{
			DisplayLoadingBG( 0 );
			LoadingAnim.SetActive(true);
			BackGround.enabled = true;
			Mask.SetActive(false);
		}
		
		currentType = eType;
		
		if(Singleton<UIManager>.Instance.FormScenes.Count > 0)
			UIManager.BaseScene.UICamEnable(false);
	}
	
	/// <summary>
	/// A type of 0 loads from the Image/ resources; any other value loads from that chapter's asset
	/// bundle. The mask fades to zero alpha over 0.4 seconds.
	/// </summary>
	public void SetImage(int type, string name)
	{
		TweenAlpha.Begin(Mask, 0.4f, 0);
		
		Texture2D tex = null;
		
		if (type == 0)
			tex = ResourceLoader.Load<Texture2D>("Image/"+name);
		else
			tex = ResourceLoader.LoadType<Texture2D>(name, SystemResourcePath.GetChapterUIAssetBundle(type));
		
		if(IsPVP)
		{
			arenaLoading.SetImage(tex);
		}
		else
		{
			loadingBG.SetActive (true);
			UITexture tt = loadingBG.GetComponent<UITexture> ();
			tt.mainTexture = tex;
		}
	}

	/// <summary>
	/// Static, so the last chosen tip is shared by every instance and outlives a destroyed viewer.
	/// </summary>
	static private string cachedTipMessage = string.Empty;
	public void InitTipLoadingMessage()
	{
		if(l_TipMessageKo.List != null)
		{
			System.Random rand = new System.Random();
			// Next(Count) returns 0 to Count-1, so keys run from 1 to Count; with 5 tips, a key
			// from 1 to 5.
			int randomKey = rand.Next(l_TipMessageKo.List.Count) + 1;
			cachedTipMessage = LocalSwitch.GetLocalTipMessage(randomKey).Text;
		}
	}
	
	public void InitSurvivalMatchInfo(bool showEnemy = true )
	{
		if( matchingRoomForm == null )
			return;
		
		matchingRoomForm.Init_LoadingView( showEnemy );
	}
	
	public void SlideStart()
	{
		var view = loadingBG.GetComponent<PatchLoadingView> ();
		view.StartSlide ();
		ShowProgress (true);
	}

	/// <summary>
	/// Setting the type to None lets the next Show rebuild the background, even for the same type.
	/// </summary>
	public void OnClose()
	{
		currentType = E_TYPE.None;
		
		UIManager.BaseScene.UICamEnable(true);
		// 사라지면서 애니메이션 있을 경우 때문에 arena만 지연삭제한다.
		GameObjectAllocator.Destroy(loadingBG, (IsPVP == false));
		
		GameObjectAllocator.Destroy(gameObject, true);
	}

	/// <summary>
	/// The old background is destroyed immediately, so only one exists. Values 0 to 4 pick the
	/// common, patch, 2D, 3D and lobby-init prefabs; only the 3D one is parented under this
	/// transform instead of uiRoot.
	/// </summary>
	public void DisplayLoadingBG(int v_)
	{
		if (loadingBG != null)
			NGUITools.DestroyImmediate( loadingBG );

		string path = string.Empty;
		Transform parent = uiRoot;
		switch( v_ )
		{
			case 0: path = LoadingBGPrefabPath; break;
			case 1: path = LoadingPatchPath; break;
			case 2: path = Loading2DPath; break;
			case 3: 
				path = Loading3DPath; 
				parent = transform;
			break;
			case 4: 	
				path = LoadingLobbyInitPath; 
			break;
		}

		loadingBG = GameObjectAllocator.ResAllocate("Prefab/Loading/" + path, parent);
	}

	public void SetProgressSize( string fileSize_ )
	{
		if (loadMsg)
		{
			loadMsg.text = fileSize_;
		}
	}

	public void SetProgress(AssetDownloadStatus state)
	{
		SetProgressMsg(state.progress, state.fileName);
	}

	public void SetLabel( string msg )
	{		
		if (loadMsg && !msg.IsNullOrEmpty())
		{
			loadMsg.text = msg;
		}
	}

	/// <summary>
	/// Ignored while the bar is hidden; it passes bReverse true, so the value may move backward.
	/// </summary>
	public void SetProgressMsg(float val, string msg = null)
	{
		if (!isProgressShow)
			return;

		SetLabel( msg );
		SetProgress(val, true);
	}

	/// <summary>
	/// With bReverse false, the slider only moves forward. At 0.6, a call with 0.4 is ignored and
	/// 0.8 is applied.
	/// </summary>
	public void SetProgress(float val, bool bReverse)
	{
		if (!bReverse && progressiveSlider.value > val)
			return;
	
		progressiveSlider.value = val;
		SetPercent(val);
	}
	
	public void SetTipLoadingProgress(float val)
	{
		if (!isProgressShow)
			return;
		
		SetLabel( cachedTipMessage );
		progressiveSlider.value = val;
		SetPercent(val); 
	}

	public void SetPercent(float val)
	{
		if (filePer)
		{
			// The cast truncates, so 0.999 shows "99 %".
			filePer.text = string.Format("{0} %", (int)(val*100f));
		}
	}

	internal void Complete(UIEventListener.VoidDelegate ok)
	{
		if (loadMsg)
			loadMsg.gameObject.SetActive(false);

		if (filePer)
			filePer.gameObject.SetActive(false);

		progressiveSlider.gameObject.SetActive(false);
	}

	/// <summary>
	/// Does nothing during login loading; otherwise each touch picks and shows a new random tip.
	/// </summary>
	public void OnTouchView()
	{
		if(IsLoginLoading == true)
			return;
		
		InitTipLoadingMessage();
		SetLabel( cachedTipMessage );
	}
}
