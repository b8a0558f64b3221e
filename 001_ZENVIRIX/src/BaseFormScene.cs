/*
 * Runs one UI scene: a single active form, a back-navigation stack of form types, a registry of
 * open dialogs, popups (preloaded or loaded on demand), a popup shadow and a full-screen fade
 * mask. Every form is either built at once by MakeForm or loaded by a coroutine through
 * GameObjectAllocator, and then passes through FormHistorySetting. That method decides whether the
 * old form is pushed onto mFormHistory, kept as prevForm behind a popup, or closed. OnBack works
 * its way back through dialogs, the form's own veto and then the history stack. bAsyncOpen and
 * bAsyncOpenPopup stay set while a coroutine loads, so back input is ignored meanwhile. Awake
 * builds m_popupDialogs, which ShowResourcePopUp needs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public abstract class BaseFormScene : MonoBehaviour
{
    /// <summary>
    /// Inventory settings read from l_SystemVariable by initInventoryInfo only when
    /// CheckInventoryFull finds the inventory full; they stay zero until then, and the extend popup
    /// and buyInvenRpc read them afterwards.
    /// </summary>
    private int _invenCountDefault;
    private int _invenAddCount;
    private int _invenAddPrice;
    private int _invenAddLimit;

    /// <summary>
    /// Resource paths indexed by the numeric EPopUpType value; an empty entry leaves its slot in
    /// m_popupDialogs null, so the array order must follow the enum order.
    /// </summary>
    [SerializeField]
    string[] m_popupPrefabPaths;
    /// <summary>
    /// Dialog instances built once in Awake, at the same index as their path, and reused by every
    /// ShowResourcePopUp call of that type.
    /// </summary>
    BaseDialog[] m_popupDialogs;

	// mulitple width resolution에서 좌우측 조각날 경우 UIManager에서 Desing orientation Wide일 때 25%, 75%로 position 조정. (사용자가 넓게 생성한 anchors: [0](25% Position Center Sides), [1](75% Position Center Sides)
	public Transform[] anchors;			
	
	/// <summary>
	/// Parent of every popup created here; each allocation below resets local scale and position
	/// under it.
	/// </summary>
	public Transform popupPanel;
	
	public UIRoot UIRoot;
	public UICamera uiCamera;
    public UICamera NGUICam { get { return uiCamera; } }
    /// <summary>
    /// Camera component on the same object as uiCamera, looked up in Awake; UICamEnable and
    /// ConvertUIPos use it.
    /// </summary>
    public Camera UICam { get; protected set; }

    /// <summary>
    /// Assigned only at the end of FormHistorySetting and by OnClose, which restores prevForm.
    /// </summary>
    public BaseForm currentForm { get; protected set; }
    /// <summary>
    /// The non-popup form left open under a popup form; OnClose switches back to it, and
    /// FormHistorySetting destroys it when a non-popup form replaces a non-popup one.
    /// </summary>
    protected BaseForm prevForm;

    public bool IsOpen { get; protected set; }

    /// <summary>
    /// At most one open dialog per EPopUpType, filled by RegisterDialog; BackDialog, ClearDialog
    /// and isNoDialogOpen read it.
    /// </summary>
    protected Dictionary<EPopUpType, BaseDialog> mDictDialog = new Dictionary<EPopUpType, BaseDialog>();

    public GameObject shadow; // 팝업용 그림자
    public float shadowAlpha = 0.7f;

    #region public
    public bool isNoDialogOpen
    {
        get
        {
            if (currentForm == null)
                return true;
            // With a form present, this is true only on LobbyMainForm2 with zero registered
            // dialogs; any other form counts as "dialog open".
            return mDictDialog.Count == 0 && currentForm.Type == EFormType.LobbyMainForm2;
        }
    }

    public int DialogCount { get { return mDictDialog.Count; } }

    public string[] popupPrefabPaths
    {
        get{ return m_popupPrefabPaths; }
        set{ m_popupPrefabPaths = value; }
    }

    public abstract LobbyTopHud topHud { get; set; }

    public abstract void Initialize();

    public T GetActiveForm<T>() where T : class
    {
        return currentForm as T;
    }

    public T GetPrevForm<T>() where T : class
    {
        return prevForm as T;
    }
	
	//m_FormScene의 NGUICamera를 enable로 켜둔 상태에서
	//다른 카메라를 이용해 적용되는 UI스크립트를 비활성화 해주시면 됩니다.
	//appearEffect가 끝난 후 활성화 시켜줘야 할 것으로 보입니다.
	public void UICamEnable(bool isEnable = true)
	{
        // Does nothing when Awake found no Camera on uiCamera.
        if (UICam == null)
			return;

		if (isEnable)
		{
            // A mask of -1 has every bit set, so every layer receives NGUI events again.
            NGUICam.eventReceiverMask = -1;
		}
		else
		{
            
            // Only bit 11 is set, so while the camera is switched off the event mask keeps just
            // that one layer.
            NGUICam.eventReceiverMask = (1 << 11);
        }
		
		UICam.enabled = isEnable;
	}
	
    /// <summary>
    /// Numeric EFormType of the shown form, -1 before any form; the show methods compare against it
    /// to skip reopening the same type, and FormHistorySetting pushes it onto mFormHistory.
    /// </summary>
    protected int currentFormIndex = -1;
    /// <summary>
    /// Form types to return to on back, most recent on top; a LOBBY-style form clears it and a type
    /// is never pushed twice.
    /// </summary>
    private Stack<int> mFormHistory = new Stack<int>();
    #endregion

    #region Monobehaviour functions
    //원인이 된 버튼을 init을 실행하거나, 폼스크립트의 함수를 직접 실행할 경우 한번 도는게 아니고 여러번 일어날 수 있어서
    //이를 방지하기 위해 bool값 플래그를 두어서 해결함.
    protected bool bAsyncOpen;

    /// <summary>
    /// Set by ShowPopUpTypeAcync while a popup loads; OnBack ignores back input while it or
    /// bAsyncOpen is set.
    /// </summary>
    protected bool bAsyncOpenPopup;    

    protected bool bFadeIn;
    /// <summary>
    /// Last state ShowShadow applied, so a repeated request with the same state changes nothing.
    /// </summary>
    private bool bShadowShow;

    /// <summary>
    /// Unscaled time of the last fade-in; a later fade-out subtracts the time elapsed since then
    /// from its delay.
    /// </summary>
    private float fadeTime;

    public UITexture maskTexture;
    /// <summary>
    /// Created on the first FadeOut and replayed on every later one.
    /// </summary>
    protected TweenAlpha twMask;

    /// <summary>
    /// Falls back to the first UICamera among the children; uiCamera must then be non-null, because
    /// the GetComponent call that follows dereferences it.
    /// </summary>
    protected virtual void Awake()
    {
        if (uiCamera == null)
            uiCamera = gameObject.GetComponentInChildren<UICamera>();
        
		UICam = uiCamera.GetComponent<Camera>();
        // Runs inside Awake, so the preloaded popups exist before any ShowResourcePopUp call from
        // another object's Start.
        PrepareResourcePopUp();
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Closes the shown form and drops both form references; dialogs and mFormHistory are left as
    /// they are.
    /// </summary>
    public virtual void Clear()
    {
        if (currentForm != null)
            currentForm.OnClose();
        if (currentForm != null)
            currentForm.OnClose();

        currentForm = null;
        prevForm = null;
    }
    #endregion

    void OnGameFinish()
    {
        Application.Quit();
    }

    public void RegisterDialog(BaseDialog dialog)
    {
        // A second dialog of an already registered type is ignored, and the first one stays
        // registered.
        if (mDictDialog.ContainsKey(dialog.Type)) return;

        mDictDialog.Add(dialog.Type, dialog);
    }

    /// <summary>
    /// Removes by type, so any dialog of that type unregisters whichever one is registered.
    /// </summary>
    public void UnRegisterDialog(BaseDialog dialog)
    {
        mDictDialog.Remove(dialog.Type);
    }

    public void ClearDialog()
    {
        // Keys are copied into a list so each entry can be looked up while closing; the dictionary
        // is emptied afterwards whatever the OnClose calls did.
        List<EPopUpType> key = mDictDialog.Keys.ToList<EPopUpType>();

        for (int i = 0; i < mDictDialog.Count; ++i)
        {
            BaseDialog dialog = mDictDialog[key[i]];
            dialog.OnClose();
        }
        mDictDialog.Clear();
    }

    /// <summary>
    /// Returns true when no dialog is open, so the caller goes on with its own back handling;
    /// otherwise the dialog whose key comes last in the key enumeration gets OnBack and false stops
    /// the caller.
    /// </summary>
    public bool BackDialog()
    {
        if (mDictDialog.Keys.Count == 0) return true;

        EPopUpType type = mDictDialog.Keys.LastOrDefault<EPopUpType>();

        mDictDialog[type].OnBack();

        return false;
    }

    public bool IsDialog()
    {
        if (mDictDialog.Count > 0) return true;

        return false;
    }

    public bool IsBasePopup()
    {
        if (currentForm == null)
            return false;
        if (currentForm.Style == BaseForm.E_STYLE.POPUP) return true;
        return false;
    }
    #region public
    /// <summary>
    /// 매치시 대부분의 폼에서 사용되는 뒤로가기 버튼의 로직입니다.
    /// 폼 매니저가 별개로 존재하기 때문에 hud랑 분리가 되어있습니다
    /// </summary>
    public void AllClearGoLobby()
    {
        // Any form that is not a BaseResultForm stays in this scene: dialogs close and the lobby
        // main form fades in. A result form instead leaves through BattleSceneManager.
        BaseResultForm resultForm = currentForm as BaseResultForm;

        if (resultForm == null)
        {
            ClearDialog();
            StartCoroutine(FadeShowForm(EFormType.LobbyMainForm2));
        }
        else
        {
            // In PvpReplay mode the replay model state is popped before leaving the result form.
            if (Cache.Me.MatchingStyle == EMatchingStyle.PvpReplay)
                Singleton<ModelManager>.Instance.PopFromReplay();

            StartCoroutine(GotoLobby(resultForm));
        }
    }
    #endregion

    protected IEnumerator GotoLobby(BaseResultForm resultForm)
    {
        // Waits one frame, then closes the result form and hands control to BattleSceneManager.
        yield return null;
        resultForm.OnClose();

        BattleSceneManager.Manager.GotoLobby(true);
        yield break;
    }

    public virtual void OnBack()
    {
        // Back is ignored while a form or popup coroutine is loading, or while the UIManager
        // loading view is up.
        if (bAsyncOpen) return;

        if (bAsyncOpenPopup) return;
        
        if (Singleton<UIManager>.I.IsLoadingView()) return;

        //폼이 없으면 아무것도 실행할 필요가 없습니다
        if (currentForm == null) return;

        // An open dialog consumes the back press, and the form underneath stays as it is.
        if (!BackDialog()) return;

        //각 폼에서 back에서 하지 못하게 제어해준다면 여기서 멈춥니다. 
        if (!currentForm.OnBack()) return; 

		//팝업이 아닐경우 과거 폼 내역을 받아올 필요가 없습니다.
        if (currentForm.Style == BaseForm.E_STYLE.POPUP && currentForm.Type != EFormType.CharacterStatInfoDetailPopup )
        {
            // Popup-style forms only close here and the history is not touched;
            // CharacterStatInfoDetailPopup is the one popup that falls through to the history
            // logic.
            currentForm.OnClose();
            return;
        }

        // After this form's own OnBack returned true, nothing more happens: it stays open and the
        // history is not touched.
        if (currentForm.Type == EFormType.PVPBattleReadyForm3)
            return;

		//지금폼과 스택의 top이 동일할 경우 pop해주고, open준비로 넘어갑니다.
        if (mFormHistory.Count > 0 && (int)currentForm.Type == mFormHistory.Peek())
        {
            // Drops the entry for the form being left, so the next pop returns the form before it
            // rather than the same one.
            mFormHistory.Pop(); //폼 종료폼의 번호를 제거를 예비처리
        }

        // The closed form is still read below for its Type when the history is empty.
        currentForm.OnClose();

		
		
		//기존 폼의 번호를 pop해주고 해당하는 값을 Show해줍니다. 히스토리 상태를 true로 확인해주고 bAsyncOpen도 true체킹을 해줘야 합니다.
        if (mFormHistory.Count > 0)
        {
            // bNoHistory is true, so the form being returned to does not push the one just left.
            // For example, with A on the stack while B is shown, back pops A and shows it without
            // pushing B.
            EFormType eType = (EFormType)mFormHistory.Pop();
            ShowFormType(eType, true);
        }
        else if (currentForm.Type == EFormType.PVEChapterForm || currentForm.Type == EFormType.WorldRaidReadyForm2)
        {
            // With an empty history, the PVE chapter and world raid ready forms go back to the
            // survival adventure form when SurvivalUtil.SurvivalOpen() is true, and to the
            // adventure form otherwise.
            if (SurvivalUtil.SurvivalOpen()) {
                StartCoroutine(FadeShowForm(EFormType.SurvivalAdventureForm));
            } else {
                StartCoroutine(FadeShowForm(EFormType.AdventureForm));
            }
        }
        else
		{
            // Any other form with an empty history falls back to the lobby main form.
            StartCoroutine(FadeShowForm(EFormType.LobbyMainForm2));
        }
    }

    /// <summary>
    /// Follows the same history walk as OnBack but skips the loading flags, dialogs, the form's own
    /// OnBack veto, the PVPBattleReadyForm3 stop and the adventure fallback.
    /// </summary>
    public virtual void OnForceBack()
    {
        if (Singleton<UIManager>.I.IsLoadingView()) return;

        //폼이 없으면 아무것도 실행할 필요가 없습니다
        if (currentForm == null) return;

        //팝업이 아닐경우 과거 폼 내역을 받아올 필요가 없습니다.
        if (currentForm.Style == BaseForm.E_STYLE.POPUP && currentForm.Type != EFormType.CharacterStatInfoDetailPopup)
        {
            currentForm.OnClose();
            return;
        }

        //지금폼과 스택의 top이 동일할 경우 pop해주고, open준비로 넘어갑니다.
        if (mFormHistory.Count > 0 && (int)currentForm.Type == mFormHistory.Peek())
        {
            mFormHistory.Pop(); //폼 종료폼의 번호를 제거를 예비처리
        }

        currentForm.OnClose();

        //기존 폼의 번호를 pop해주고 해당하는 값을 Show해줍니다. 히스토리 상태를 true로 확인해주고 bAsyncOpen도 true체킹을 해줘야 합니다.
        if (mFormHistory.Count > 0)
        {
            EFormType eType = (EFormType)mFormHistory.Pop();
            ShowFormType(eType, true);
        }
        else
        {
            StartCoroutine(FadeShowForm(EFormType.LobbyMainForm2));
        }
    }

    /// <summary>
    /// Obsolete 예정
    /// </summary>
    public virtual void OnClose()
    {
        // Acts only when the shown form is a popup: it switches back to prevForm, which
        // FormHistorySetting recorded when the popup opened, and takes that form's type as
        // currentFormIndex.
        if( currentForm == null ) return;

        if( currentForm && currentForm.Style == BaseForm.E_STYLE.POPUP )
        {
            currentFormIndex = (int)prevForm.Type;
            currentForm = prevForm;
            prevForm = null;           

            // Returning to a lobby form refreshes its new marks without forcing.
            if ( currentForm.Style == BaseForm.E_STYLE.LOBBY )
            {
                LobbyMainForm lobby = currentForm as LobbyMainForm;
                if ( lobby != null )
                    lobby.OnShowNewMark(false);
            }

            return; 
        }
        return;        
    }

    /// <summary>
    /// 뒤로가기한 폼에서 버튼을 찾아서 불러옵니다. 여러개의 중에서 첫번째 폼의 버튼을 불러옵니다.
    /// </summary>
    /// <param name="buttonNames"></param>
    /// <returns></returns>
    public UIButton GetButton(string[] buttonNames)
    {
        // Names are tried in the given order, so the first name that matches any active child
        // button wins even if a later name matches earlier in the hierarchy.
        UIButton btn = null;
        UIButton[] btns = gameObject.GetComponentsInChildren<UIButton>();
        for (int i = 0; i < buttonNames.Length; ++i)
        {
            for (int j = 0; j < btns.Length; ++j)
            {
                if (btns[j].gameObject.name.Equals(buttonNames[i]))
                {
                    btn = btns[j];
                    break;
                }
            }
            if (btn != null)
                break;
        }
        return btn;
    }

    /// <summary>
    /// 뒤로가기한 폼에서 버튼을 찾아서 불러옵니다.
    /// </summary>
    /// <param name="buttonName"></param>
    /// <returns></returns>
    public UIButton GetButton(string buttonName)
    {
        UIButton btn = null;
        UIButton[] btns = gameObject.GetComponentsInChildren<UIButton>();
        foreach (UIButton b in btns)
        {
            if (b.gameObject.name.Equals(buttonName))
            {
                btn = b;
                break;
            }
        }

        return btn;
    }

    /// <summary>
    /// Matches on the parent object's name and returns the first active button found, or null.
    /// </summary>
    public UIButton GetChildButton(string parentName)
    {
        UIButton btn = null;
        UIButton[] btns = gameObject.GetComponentsInChildren<UIButton>();
        foreach (UIButton b in btns)
        {
            if (b.transform.parent.name.Equals(parentName))
            {
                btn = b;
                break;
            }
        }

        return btn;
    }

    /// <summary>
    /// 뒤로가기한 폼에서 특정 버튼을 찾아서 여러개 불러옵니다.
    /// </summary>
    /// <param name="buttonName"></param>
    /// <returns></returns>
    public List<UIButton> GetButtons(string buttonName)
    {
        // Substring match: "Btn" collects both "BtnOk" and "ShopBtn1"; an empty name matches every
        // active button.
        List<UIButton> btns = new List<UIButton>();
        UIButton[] tmpbtns = gameObject.GetComponentsInChildren<UIButton>();
        foreach (UIButton b in tmpbtns)
        {
            if (b.gameObject.name.IndexOf(buttonName) > -1)
            {
                btns.Add(b);
            }
        }
        return btns;
    }

    /// <summary>
    /// 뒤로가기한 폼에서 특정 보텀 컨트롤러를 찾아서 여러개 불러옵니다.
    /// </summary>
    /// <param name="buttonName"></param>
    /// <returns></returns>
    public List<ClickController> GetClickControllers(string buttonName)
    {
        List<ClickController> clicks = new List<ClickController>();
        ClickController[] clickControllers = gameObject.GetComponentsInChildren<ClickController>();
        foreach (ClickController c in clickControllers)
        {
            if (c.gameObject.name.IndexOf(buttonName) > -1)
            {
                clicks.Add(c);
            }
        }
        return clicks;
    }

    //폼 자체 스크립트나 버튼 스크립트는 한번의 클릭후에 클릭이 막히기 때문에 한개의 폼당 한번씩 이 함수를 호출해서 쓰면 됩니다.
    public void AllRelieveButtonBlock()
    {
        // Re-enables every UIButton and UIToggle that GetButtonAndBlock disabled, whichever form
        // they belong to.
        this.RelieveButtonBlock<UIButton>();
        this.RelieveButtonBlock<UIToggle>();
    }

    // Tutorial block: GetButtonAndBlock turns off every T of this scene but the one named exceptName,
    // SetButtonEnable turns the named one back on, RelieveButtonBlock turns on all that were blocked.
    private readonly List<Behaviour> blockedButtons = new List<Behaviour>();

    public void GetButtonAndBlock<T>(string exceptName) where T : Behaviour
    {
        // Only components that are still enabled get disabled and recorded, so a later relieve
        // never turns on something the tutorial did not turn off, and a repeated call adds no
        // duplicates.
        foreach (T b in gameObject.GetComponentsInChildren<T>())
            if (b.enabled && b.gameObject.name != exceptName) { b.enabled = false; blockedButtons.Add(b); }
    }

    public void SetButtonEnable<T>(string name) where T : Behaviour
    {
        // Includes inactive objects, and enables the named component even if it was never blocked.
        foreach (T b in gameObject.GetComponentsInChildren<T>(true))
            if (b.gameObject.name == name) { b.enabled = true; blockedButtons.Remove(b); }
    }

    public void RelieveButtonBlock<T>() where T : Behaviour
    {
        // FindAll works on a copy, so removing from blockedButtons inside the loop is allowed;
        // destroyed entries compare equal to null, are not enabled, and are still removed.
        foreach (Behaviour b in blockedButtons.FindAll(x => x is T)) { if (b != null) b.enabled = true; blockedButtons.Remove(b); }
    }

    public bool IsExistTutorialMask()
    {
        // True only when more than one TutorialMask sits among the active children; exactly one
        // gives false.
        TutorialMask[] tutorialMask = gameObject.GetComponentsInChildren<TutorialMask>();
        if (tutorialMask.Length > 1)
        {
            return true;
        }
        return false;
    }

    public void RefreshNewMark(bool b_force = true)
    {
        LobbyMainForm lobby = this.GetActiveForm<LobbyMainForm>();
        if (lobby != null)
        {
            // A non-forced refresh first asks ControlTower, when present, for a minimal lobby
            // refresh, then updates the marks.
            if (!b_force && Cache.ControlTower != null)
            {
                Cache.ControlTower.LobbyMinimalRefresh();
            }
            lobby.OnShowNewMark(b_force);
        }
    }

    public void RefreshArenaInfo()
    {
        // Reads prevForm, so this only reaches a lobby that is kept behind a popup form.
        LobbyMainForm lobby = this.GetPrevForm<LobbyMainForm>();
        if (lobby != null)
        {
            lobby.RequestArenaInfo();
        }
    }

    internal void LanguageConvert(GameObject panel)
    {
        // Converts only LocaleConvert components on active objects under the panel.
        LocaleConvert[] converter = panel.GetComponentsInChildren<LocaleConvert>();
        foreach (LocaleConvert c in converter)
        {
            c.Convert();
        }
    }

    IEnumerator HideShadow(float duration)
    {
        TweenAlpha.Begin(shadow, duration, 0.0f);
        yield return new WaitForSeconds(duration);
        // Deactivates only after the alpha tween has had its full duration, so the shadow is not
        // cut off in the middle of the fade.
        NGUITools.SetActive(shadow, false);
    }

    public Vector3 ConvertUIPos(Vector3 hitPoint)
    {
        // Projects the point to the viewport and back through the same camera, then flattens z to
        // 0 so the result lies on the UI plane.
        var vp = UICam.WorldToViewportPoint(hitPoint);
        
        var local = UICam.ViewportToWorldPoint(vp);

        local.z = 0.0f;

        return local;
    }

    public virtual void ScreenFade(bool bIn, float delayTime = 0.0f)
    {
        // Rewinds the mask tween and drops its finish handlers, because each FadeOut call adds
        // another handler.
        if (twMask != null)
        {
            twMask.ResetToBeginning();
            twMask.onFinished.Clear();
        }

        maskTexture.enabled = true;
        maskTexture.alpha = 1.0f;
        
        if (bIn)
        {
            // Cancels a pending fade-out so it cannot hide the mask that was just shown.
            CancelInvoke("FadeOut");
            fadeTime = Time.unscaledTime;
        }
        else
        {
            // Shortens the delay by the time the mask has already been up. Fade-in at 10.0 s and
            // fade-out requested at 10.3 s with delay 0.5 gives an Invoke after 0.2 s; a request
            // at 11.0 s is clamped to 0 and fades at once.
            float deltaFade = Time.unscaledTime - fadeTime;
            delayTime = Mathf.Max(0.0f, delayTime - deltaFade);

            Invoke("FadeOut", delayTime);
        }

        bFadeIn = bIn;
    }

    void FadeOut()
    {
        // The first call creates a 0.35 s tween to alpha 0, and later calls replay that same
        // tween.
        if (twMask == null)
            twMask = TweenAlpha.Begin(maskTexture.gameObject, 0.35f, 0);
        else
            twMask.PlayForward();

        // When the fade ends, the mask texture is disabled so it no longer covers the screen, and
        // the loading view is hidden.
        twMask.onFinished.Add(new EventDelegate(() =>
        {
            maskTexture.enabled = false;
            Singleton<UIManager>.Instance.HideLoadingView();
        }));
    }

    #region Shadow
    internal void ShowShadow(bool isShow, float duration = 0.2f)
    {
        // Returns when the state is unchanged, so the tween is not restarted.
        if (bShadowShow == isShow) return;

        if (isShow)
        {
            NGUITools.SetActive(shadow, true);
            TweenAlpha.Begin(shadow, duration, shadowAlpha);
        }
        else
        {
            StartCoroutine(HideShadow(duration));
        }

        bShadowShow = isShow;
    }
    #endregion
    /// <summary>
    /// 로딩이 필요한 팝업은 미리 로드합니다.
    /// </summary>
    void PrepareResourcePopUp()
    {
        // Any slot whose path is empty stays null, so only types with a path may be shown through
        // ShowResourcePopUp.
        m_popupDialogs = new BaseDialog[m_popupPrefabPaths.Length];
        for ( int i=0; i<m_popupPrefabPaths.Length; i++ )
        {
            if (string.IsNullOrEmpty(m_popupPrefabPaths[i])) continue;

            GameObject prefab = ResourceLoader.Load<GameObject>(m_popupPrefabPaths[i]);
            GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;

            LocaleConvertSimple[] lscs = go.GetComponentsInChildren<LocaleConvertSimple>(true);
            for (int idx = 0; idx < lscs.Length; ++idx)
            {
                lscs[idx].SetFont();
            }

            bool prevActive;
            UILabel targetLabel;
            LocaleConvert[] lcs = go.GetComponentsInChildren<LocaleConvert>(true);

            for (int idx = 0; idx < lcs.Length; ++idx)
            {
                // Each LocaleConvert object is switched on while its label is bound and its font
                // set, then put back to its own earlier active state.
                prevActive = lcs[idx].gameObject.activeSelf;
                lcs[idx].gameObject.SetActive(true);
                targetLabel = lcs[idx].GetComponent<UILabel>();
                if (targetLabel)
                {
                    lcs[idx].setUiLabel = targetLabel;
                    lcs[idx].SetFont();
                }
                lcs[idx].gameObject.SetActive(prevActive);
            }


            // SetParent keeps the world transform by default, so local scale and position are
            // reset right after it.
            go.transform.SetParent(popupPanel);

            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            m_popupDialogs[i] = go.GetComponent<BaseDialog>();
            // Kept hidden until ShowResourcePopUp calls Show.
            m_popupDialogs[i].gameObject.SetActive(false);
            prefab = null;
        }
    }
    

    public BaseDialog ShowResourcePopUp( EPopUpType eType )
    {
        // A type value past the end of the preloaded array returns null; only the upper bound is
        // checked.
        if( (int)eType >= m_popupDialogs.Length )
            return null;

        BaseDialog dialog =m_popupDialogs[(int)eType];
        dialog.Show();
        return dialog;
    }

    public bool HasEqualLabelPopup( EPopUpType eType, string title, string desc )
    {
        if ((int)eType >= m_popupDialogs.Length)
            return false;
        // The result is false unless the slot holds a Popup_LabelOnlyPopup (a null slot also gives
        // false); otherwise AlreadyShown decides.
        if (m_popupDialogs[(int)eType] is Popup_LabelOnlyPopup)
        {
            return (m_popupDialogs[(int)eType] as Popup_LabelOnlyPopup).AlreadyShown(title, desc);
        }
        return false;
    }

    public BaseDialog ShowResourcePopUp(int index)
    {
        if (index >= m_popupDialogs.Length)
            return null;

        BaseDialog dialog = m_popupDialogs[index];
        dialog.Show();
        return dialog;
    }

    /// <summary>
    /// The popup flag and the loading view stay on for the whole load, so OnBack is ignored until
    /// the popup is shown and onAction has run.
    /// </summary>
    public IEnumerator ShowPopUpTypeAcync<T>( EPopUpType eType, Action<T> onAction = null ) where T : BaseDialog
    {
        bAsyncOpenPopup = true;
        Singleton<UIManager>.Instance.ShowLoadingView();

        string url = GetPopupResourceUrl(eType);
        yield return StartCoroutine(
            GameObjectAllocator.AsyncAllocateUIPopup(eType.ToString(), url, popupPanel));

        // GameObjectAllocator keeps the result in one static slot, so it is read straight after
        // the allocation coroutine ends.
        var g = GameObjectAllocator.asyncTempPopupGo;

        BaseDialog popUpTemp = g.GetComponent<BaseDialog>();
        popUpTemp.Show();

        // onAction receives null when the dialog is not a T.
        if( onAction != null )
            onAction( popUpTemp as T );

        bAsyncOpenPopup = false;
        Singleton<UIManager>.Instance.HideLoadingView();
    }

    #region ShowPopupType
	public BaseDialog ShowPopUpType( EPopUpType eType, Func<BaseDialog, bool> cbBeforeShow = null )
    {
        string url = GetPopupResourceUrl(eType);
        GameObject go = UIManager.Allocate(eType.ToString(), url, popupPanel);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        BaseDialog popUpTemp = go.GetComponent<BaseDialog>();

        bool popupShow = true;

        // If cbBeforeShow returns false, the popup is still allocated and returned but not shown.
        if (cbBeforeShow != null)
            popupShow = cbBeforeShow(popUpTemp);

        if (popupShow)
            popUpTemp.Show();
        return popUpTemp;
    }

    public T ShowPopUpType<T>( EPopUpType eType ) where T: BaseDialog
    {
        string url = GetPopupResourceUrl(eType);
        GameObject go = UIManager.Allocate(eType.ToString(), url, popupPanel);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        T popUpTemp = go.GetComponent<T>();
        popUpTemp.Show();

        return popUpTemp;
    }

    /// <summary>
    /// The allocated popup loses its TOrigin component and gets a fresh TResult; Unity's Destroy
    /// takes effect at the end of the frame, so both components exist while Show runs.
    /// </summary>
    public TResult ShowPopUpWithExchange<TOrigin, TResult>(EPopUpType eType)
        where TOrigin : BaseDialog
        where TResult : BaseDialog
    {
        string url = GetPopupResourceUrl(eType);
        GameObject go = UIManager.Allocate(eType.ToString(), url, popupPanel);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        TOrigin oldTypeObj = go.GetComponent<TOrigin>();
        GameObject.Destroy(oldTypeObj);
        TResult newTypeObj = go.AddComponent<TResult>();
        newTypeObj.Show();

        return newTypeObj;
    }

    public BaseDialog PreLoadPopupType(EPopUpType eType)
    {
        string url = GetPopupResourceUrl(eType);
        GameObject go = UIManager.Allocate(eType.ToString(), url, popupPanel);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

		// Stays inactive and is not shown; the caller calls Show when needed.
		go.SetActive(false);
		
        BaseDialog popUpTemp = go.GetComponent<BaseDialog>();

        return popUpTemp;
    }

    public void PreLoadPopupTypeAsync(EPopUpType eType, Action<BaseDialog> cb)
    {
        string url = GetPopupResourceUrl(eType);
        StartCoroutine(GameObjectAllocator.AsyncAllocate(eType.ToString(), url, (GameObject go) =>
		{
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			
			go.SetActive(false);

			BaseDialog popUpTemp = go.GetComponent<BaseDialog>();

			// cb runs only after the asynchronous allocation finishes, and gets the inactive,
			// unshown dialog.
			cb(popUpTemp);
		}, popupPanel));
    }
    #endregion
    #region tweener
    public static void ShowTweener(GameObject go)
    {
        // The object is activated first, so the tweeners found below include those that were
        // inactive before.
        if (go.activeSelf == false)
        {
            NGUITools.SetActive(go, true);
        }

        UITweener[] tweeners = go.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; ++i)
        {
            tweeners[i].ResetToBeginningPlay();
        }
    }

    public static void HideTweener(GameObject go)
    {
        UITweener[] tweeners = go.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; ++i)
        {
            // Plays every tweener backwards without deactivating the object.
            tweeners[i].PlayReverse();
        }
    }
    #endregion

    protected virtual void FormHistorySetting(BaseForm newForm, bool bHistory)
    {
		// The new form is shown before any history decision; the old currentForm is still set
		// while the branches below read it.
		newForm.Show();

        // PVP의 경우 별도의 Form으로 관리되지 않으므로 currentFormIndex 값을 가지고 이전 폼을 꺼낼 수 없다.
        // currentForm == newForm 인 경우 동일 폼의 2차 호출인데 이 경우까지 backup을 이동 처리하면 뒤로 가기를 못 한다.

        if (newForm.Style == BaseForm.E_STYLE.POPUP) // 팝업일 경우
        {
            // A popup opened over a popup does not replace prevForm; the form under it stays open
            // and is only recorded.
            if (currentForm != null && currentForm.Style != BaseForm.E_STYLE.POPUP) // 현재 폼이 팝업이 아니고 스타일이 팝업일 경우(팝업의 로직에 따라 따라로 생성되서 뜨기 때문에)
            {
                prevForm = currentForm; // 현재 폼을 저장만 해둡니다.(팝업이 닫히면 다시 열어주기 위해)
            }
        }
        else
        {
            // Hides the popup shadow whenever a non-popup form comes up.
            ShowShadow(false, 0.2f);
            if (newForm.Style == BaseForm.E_STYLE.LOBBY)
            {
                mFormHistory.Clear(); // 로비로 탈 경우 히스토리를 전부 지워버립니다.
            }
            else if (currentForm != null && !bHistory && currentFormIndex > 1 && newForm.Order <= 1
                && currentForm.Style != BaseForm.E_STYLE.POPUP && currentForm.makehistory && !mFormHistory.Contains(currentFormIndex))
            {
                // Push conditions: this is not a history return, the old index is above 1, the new
                // form's Order is at most 1, the old form is not a popup, it has makehistory set,
                // and its index is not on the stack yet. For example, leaving a makehistory form
                // at index 5 for a form with Order 1 pushes 5.
                mFormHistory.Push(currentFormIndex); // 연결된 뒤로가기 폼 스타일에 따라서 가야 할 폼의 전단계를 현재 폼에 쌓아둡니다.
            }

            // The old form is closed last, after the push has read its index.
            if (currentForm != null)
            {
                if (currentForm.Style == BaseForm.E_STYLE.POPUP) // 이전의 화면이 팝업일 경우
                {
                    currentForm.OnClose();
                    // currentForm is read again after the popup's OnClose, since
                    // BaseFormScene.OnClose sets it to prevForm; that form is then pushed under
                    // the same rules and closed as well.
                    if (currentForm != null)
                    {
                        if (newForm.Order <= 1 && currentForm.Style != BaseForm.E_STYLE.POPUP && currentForm.makehistory && !mFormHistory.Contains(currentFormIndex))
                        {
                            mFormHistory.Push(currentFormIndex);  // 연결된 뒤로가기 폼 스타일에 따라서 가야 할 폼의 전단계를 현재 폼에 쌓아둡니다.
                        }
                        currentForm.OnClose();
                    }
                }
                else
                {
                    // A form kept behind an earlier popup is destroyed outright before the current
                    // one closes.
                    if (prevForm != null)
                    {
                        NGUITools.DestroyImmediate(prevForm.gameObject);
                        prevForm = null;
                    }
                    currentForm.OnClose();
                }
            }
        }

        currentForm = newForm;
    }

    protected BaseForm MakeForm(EFormType eType)
    {
        string url = GetFormResourceUrl(eType);
        // Built at once under anchors[0], so anchors must hold at least one entry.
        GameObject go = UIManager.Allocate(eType.ToString(), url, anchors[0]);
		
        Transform t = go.GetComponent<Transform>();

		//m_FormScene의 위치나 스케일을 초기화 해줌으로써 UIManager에서 j_FormScene에 적용한 변경값이
		//m_FormScene에도 영향을 주도록 만듬
        t.localPosition = Vector3.zero;
        // Zeroing local position and scale lets the changes UIManager makes to the parent anchor
        // apply to the form too.
        t.localScale = Vector3.one;

        return go.GetComponent<BaseForm>();
    }

    #region ShowForm

    public void GotoLobbyMainForm(Action onAction=null)
    {
        StartCoroutine(FadeShowForm(EFormType.LobbyMainForm2, true, onAction));
    }

    /// <summary>
    /// 프리팹을 불러와서 초기화와 페이드인까지 통합되어있는 폼콜 함수입니다. BaseForm에서 뒤질 경우를 대비해 따로 레퍼런스에 넣었습니다.
    /// 물론 watchdog에서 제어하는 것이 원칙입니다.
    /// 추후에 string으로 관리해줘도 좋을것으로 보입니다만은 워치독에 불확실성을 대비해 enum값으로 넣어놨습니다.
    /// </summary>
    /// <param name="eType">지정된 항목에 유니티의 enum형을 복사해서 enum하나당 백스페이스나 다른 폼의 화면전환 함수4개를 작성해야함</param>
    /// <returns>타입캐스팅을 해서 필요한 변수가 있을 경우 그 변수를 가져와서 문제를 해결하고자 하였습니다만. 딱히 쓰지는 않을것으로 보입니다.</returns>
	public BaseForm ShowFormType(EFormType eType, bool bNoHistory = false)
    {
        // Asking for the shown type returns the current form without rebuilding it.
        if (currentFormIndex == (int)eType)
            return currentForm; // 같은 정보이면 새로고침 해야 되는게 아니라면 그냥 그대로 있습니다.

		// Closes the top hud quick menu first, when the hud exists.
		if( UIManager.BaseScene.topHud != null )
            UIManager.BaseScene.topHud.OnCloseQuickMenu();

        BaseForm form = MakeForm(eType); // 프로토 스크립트를 createform 가시킨다음 폼 스크립트를 가져옵니다.
        FormHistorySetting(form, bNoHistory);  // 스타일에 따라서 모달화 시킬것은 모달화 시키고, 히스토리 남길때는 남기십시오.
        // Updated only after FormHistorySetting, which needs the old index for its push.
        currentFormIndex = (int)eType; // 이 변수는 로비인지, Pve리스트인지 같은 정보입니다.
        currentForm.ShowTween(); // 컬러 제어가 담겨져 있습니다. (다시보기)
		return currentForm;
    }

    public IEnumerator FadeShowFormHistory(EFormType eType, bool bNoHistory = false, bool formHistory = false, Action onAction = null)
    {
        // The same type ends the coroutine at once, and onAction does not run.
        if (currentFormIndex == (int)eType)
            yield break; // 같은 정보면 긁는다.

        bAsyncOpen = true;
        Singleton<UIManager>.Instance.ShowLoadingView();

        // Only types whose numeric value is below 26 get the fade view; the same test further down
        // hides it, so showing and hiding stay paired.
        if ((int)eType < 26)
            yield return Singleton<UIManager>.I.ShowFadeView2();

        string url = GetFormResourceUrl(eType);
        yield return StartCoroutine(
            GameObjectAllocator.AsyncAllocateUI(eType.ToString(), url, anchors[0]));

        // Read straight after the allocation coroutine, because this static slot holds only the
        // latest result.
        GameObject g = GameObjectAllocator.asyncTempGo;
        BaseForm form = g.GetComponent<BaseForm>();

        FormHistorySetting(form, bNoHistory);

        currentFormIndex = (int)eType;
        if (onAction != null)
            onAction();

        // Unlike FadeShowForm, dialogs are not cleared, and the new form's makehistory flag is set
        // from formHistory after it is shown.
        currentForm.makehistory = formHistory;

        currentForm.ShowTween();

        bAsyncOpen = false;
        if ((int)eType < 26)
            Singleton<UIManager>.I.HideFadeView();

        Singleton<UIManager>.Instance.HideLoadingView();
    }
    /// <summary>
    /// 코루틴 형태로 폼을 불러옵니다. Hud 번호값을 불러들일 수 있도록 설정되어있습니다.
    /// 외부에서 처리해줄 일이 있으면 action을 지정해주십시오.
    /// 역시 로드 중에 작용하는 성질을 이용해서  bAsyncOpen이라는 Lock이 걸리는 상호작용 제한 구조를 가지고 있습니다.
    /// </summary>
	/// <param name="eType">지정된 항목에 유니티의 enum형을 복사해서 enum하나당 백스페이스나 다른 폼의 화면전환 함수4개를 작성해야함</param>
	/// <param name="bNoHistory">현재 폼을 히스토리에 남겨놓지 않는 No History Mode 입니다</param>
    /// <param name="onAction">모달 내용의 대리자 함수를 담당합니다.</param>
    /// <returns>코루틴 형식으로 서버와의 통신 처리 여부에 따라서 Result 화면이 늦게 출력되어 처리합니다.</returns>
	public IEnumerator FadeShowForm(EFormType eType, bool bNoHistory = false, Action onAction = null)
    {
        //페이드인 Out 에 걸리는 시간동안, 다시 요청하면 무시할 예약해줍니다.
        if (currentFormIndex == (int)eType)
            yield break; // 같은 정보면 긁는다.

        // Stays set until the form is shown, so OnBack ignores input during the fade and the load;
        // dialogs are cleared before loading.
        bAsyncOpen = true;

        // Form UI 로딩중...
        Singleton<UIManager>.Instance.ShowLoadingView();

        if ((int)eType < 26)
            yield return Singleton<UIManager>.I.ShowFadeView2();

        // BaseDialogs 정리
        ClearDialog();

        string url = GetFormResourceUrl(eType);
        yield return StartCoroutine(GameObjectAllocator.AsyncAllocateUI(eType.ToString(), url, anchors[0]));

        
        GameObject g = GameObjectAllocator.asyncTempGo;
        BaseForm form = g.GetComponent<BaseForm>();
        
        FormHistorySetting(form, bNoHistory);  // 스타일에 따라서 모달화 시킬것은 모달화 시키고, 히스토리 남길때는 남기십시오.

        currentFormIndex = (int)eType; // 이 변수는 로비인지, Pve리스트인지 같은 정보입니다.

        // Form 출력
        if (onAction != null)
            onAction();

        currentForm.ShowTween(); // 컬러 제어가 담겨져 있습니다. (다시보기)

        bAsyncOpen = false;

        if((int)eType < 26)
            Singleton<UIManager>.I.HideFadeView();
        Singleton<UIManager>.Instance.HideLoadingView();
    }
    /// <summary>
    /// 모드 선택 화면이나, 결과창의 꺼내기 버튼 UI 등에 사용되거나 기타 바로 화면을 전환해야 하는 부분에 사용되는 함수입니다.
    /// 폼 하나를 불러오는 데에 두번의 액션을 할 필요가 없어서 한번만에 폼을 불러오게 따로 만들어 두었습니다.
    /// </summary>
    public void ShowFormTypeToAsync(EFormType eType, Action onAction)
    {
        StartCoroutine(AsyncShowFormType(eType, onAction));
    }

    /// <summary>
    /// 폼 하나를 불러오는 간단한 코루틴 함수입니다. 타임라인상 외부에서 서버와의 통신을 마치고 불러올 때 사용합니다.
    /// </summary>
	/// <param name="eType">지정된 항목에 유니티의 enum형을 복사해서 enum하나당 백스페이스나 다른 폼의 화면전환 함수4개를 작성해야함</param>
    /// <param name="onAction">모달 내용의 대리자 함수를 담당합니다.</param>
    /// <returns></returns>
    public IEnumerator AsyncShowFormType(EFormType eType, Action onAction = null)
    {
        // The same type still runs onAction before ending, which the other fade coroutines do not.
        if (currentFormIndex == (int)eType)
        {
            if(onAction!=null)
                onAction();
            yield break; // 같은 정보면 긁는다.
        }

        bAsyncOpen = true;

        Singleton<UIManager>.Instance.ShowLoadingView();

        if ((int)eType < 26)
            yield return Singleton<UIManager>.I.ShowFadeView2();

        string url = GetFormResourceUrl(eType);
        yield return StartCoroutine(
            GameObjectAllocator.AsyncAllocateUI(eType.ToString(), url, anchors[0]));

        // 폼 초기화
        GameObject g = GameObjectAllocator.asyncTempGo;
        BaseForm form = g.GetComponent<BaseForm>();


        // Always treated as a normal show, so the old form can be pushed onto the history.
        FormHistorySetting(form, false); // 스타일에 따라서 모달화 시킬것은 모달화 시키고, 히스토리 남길때는 남기십시오.
        currentFormIndex = (int)eType; // 이 변수는 로비인지, Pve리스트인지 같은 정보입니다.

        if (onAction != null)
            onAction();

        currentForm.ShowTween(); // 컬러 제어가 담겨져 있습니다. (다시보기)

        bAsyncOpen = false;

        if ((int)eType < 26)
            Singleton<UIManager>.I.HideFadeView();
        Singleton<UIManager>.Instance.HideLoadingView();
    }
    #endregion
	
    public static string GetPopupResourceUrl(EPopUpType eType)
    {
        // The listed popups load from the common bundle and every other type from the new UI
        // bundle; a popup moved to the common bundle needs a case here.
        switch (eType)
        {
            #region commonui.assetbundle
            // Common UI popup
            case EPopUpType.ToastPopup:
            case EPopUpType.ToastMissionCompletedPopup:
            case EPopUpType.ToastArenaResultPopup:
            case EPopUpType.BattleItemSettingPopup:
            case EPopUpType.BattleReadySettingPopup:
            case EPopUpType.SimpleToastPopup:
            case EPopUpType.BattleGiveUpPopup:
            case EPopUpType.BattleRevivalPopup:
            case EPopUpType.SurvivalRestrictionPopup:
            case EPopUpType.SurvivalRankPopup:
            case EPopUpType.BossRankingBox:

            //include tutorial popup.
            case EPopUpType.Tutorial_Popup_Dialogue:
            case EPopUpType.Tutorial_Popup_Notice:
            case EPopUpType.Tutorial_Popup_BossBattle:
            case EPopUpType.SystemNoticePopup:
                return "commonui.assetbundle";
            #endregion

            #region newui.assetbundle
            default:
                return "newui.assetbundle";
            #endregion
        }
    }

    public static string GetFormResourceUrl(EFormType eType)
    {
        // Same split for forms: only the listed types come from the common bundle.
        switch (eType)
        {
            #region commonui.assetbundle

            // Arena
            case EFormType.ArenaInfoForm:

            // Survival
            case EFormType.SurvivalForm:
            case EFormType.SurvivalMatchingRoomForm:

            // PVE
            case EFormType.PVEBossResultForm:
            case EFormType.PVEResultForm:

            // PVP
            case EFormType.PVPResultForm:
            case EFormType.SurvivalResultForm:
            case EFormType.PVPMatchingRoomForm:
            // LevelUp
            case EFormType.LevelUpPopup:
            case EFormType.BattleResultRewardPopup:
            // Arena Reward
            case EFormType.ArenaSeasonResultPopup:
            // Arena Grade up down
            case EFormType.PVPGradeUpDownGazeForm:
            case EFormType.PVPGradeUpDownPopup:
            // PVP Season reward
            case EFormType.PVPSeasonRewardPopup:

            case EFormType.PVPRankingViewPopup:
            case EFormType.PVPReady_ArenaInfoPopup:
            case EFormType.ArenaDailyPopup:
            case EFormType.ArenaSeasonStartFinishPopup:
            case EFormType.RivalRankingViewPopup:
            case EFormType.PVPRewardResultForm:
            case EFormType.WorldRaidReadyForm2:
            case EFormType.PVEChapterForm:
            case EFormType.PVPBattleReadyForm3:
			case EFormType.SurvivalRewardPopup:
                return "commonui.assetbundle";
            #endregion

            #region newui.assetbundle
            default:
                return "newui.assetbundle";
            #endregion
        }
    }

    public bool CheckInventoryFull()
    {
        // The inventory is full when the equipped-item count reaches the capacity; this check runs
        // before any settings are loaded.
        if (Cache.Me.GetInvenEquipItems().Count >= Cache.Me.SelectedPlayer.Inventory)
        {
            initInventoryInfo();
            // The maximum capacity is the default plus add count times limit. With 100, 10 and 5,
            // the maximum is 150: at capacity 150 the "cannot extend" popup opens, at 120 the
            // extend popup does.
            if (Cache.Me.SelectedPlayer.Inventory >= _invenCountDefault + _invenAddCount * _invenAddLimit)
            {
                showNotExtendPopup();
            }
            else
            {
                showExtendPopup();
            }
            // Returns true whenever the inventory is full, whichever popup was shown.
            return true;
        }
        return false;
    }

    public bool CheckOnlyInvenFull()
    {
        if (Cache.Me.GetInvenEquipItems().Count >= Cache.Me.SelectedPlayer.Inventory)
            return true;
        return false;
    }

    private void initInventoryInfo()
    {
        // Reloads all four settings on every full check, so changed system values are picked up.
        _invenCountDefault = l_SystemVariable.GetData<int>("InventoryCount");
        _invenAddCount = l_SystemVariable.GetData<int>("InventoryAddCount");
        _invenAddPrice = l_SystemVariable.GetData<int>("InventoryAddPrice");
        _invenAddLimit = l_SystemVariable.GetData<int>("InventoryAddLimited");
    }

    private void showExtendPopup()
    {
        var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        // The message is formatted with the slot increase, the buy button calls buyInvenRpc, and
        // the price shown is _invenAddPrice.
        popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, string.Format(LocalSwitch.GetLocalUIString(1286), _invenAddCount));
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_BUYCANCEL, buyInvenRpc);
        popup.SetPriceButtonString(null, _invenAddPrice, string.Empty);
    }

    private void showNotExtendPopup()
    {
        var popup =  UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1288));
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, gotoInventory);
        popup.SetOkBtnLabel(LocalSwitch.GetLocalUIString(622));
    }

    public Popup_LabelOnlyPopup ShowGeneralLabelPopup(UI_MESSAGE a_titleStrId, Action<E_POPUPRESULT> resultCB, E_BUTTONSTYLE a_btnStyle = E_BUTTONSTYLE.BUTTON_OKONLY, UI_MESSAGE[] a_actionStrIds = null)
    {
        // The message ids are turned into localized strings; the label is empty, so the label step
        // in the string overload is skipped.
        return ShowGeneralLabelPopup(LocalSwitch.GetLocalUIString((int)a_titleStrId), string.Empty, resultCB, a_btnStyle, a_actionStrIds==null? null : a_actionStrIds.Select(x => LocalSwitch.GetLocalUIString((int)x)).ToArray());
    }

    public Popup_LabelOnlyPopup ShowGeneralLabelPopup(UI_MESSAGE a_titleStrId, UI_MESSAGE a_labelStrId, Action<E_POPUPRESULT> resultCB, E_BUTTONSTYLE a_btnStyle = E_BUTTONSTYLE.BUTTON_OKONLY, UI_MESSAGE[] a_actionStrIds = null, E_LABELSTYLE a_lblStyle = E_LABELSTYLE.LABEL_ONLY)
    {
        return ShowGeneralLabelPopup(
            LocalSwitch.GetLocalUIString((int)a_titleStrId),
            LocalSwitch.GetLocalUIString((int)a_labelStrId), resultCB, a_btnStyle,
            a_actionStrIds == null ? null : a_actionStrIds.Select(x => LocalSwitch.GetLocalUIString((int)x)).ToArray(), a_lblStyle);
    }
    
    public Popup_LabelOnlyPopup ShowGeneralLabelPopup(string a_titleStr, string a_labelStr, Action<E_POPUPRESULT> resultCB, E_BUTTONSTYLE a_btnStyle = E_BUTTONSTYLE.BUTTON_OKONLY, string[] a_actionStr = null, E_LABELSTYLE a_lblStyle = E_LABELSTYLE.LABEL_ONLY)
    {
        // Reuses the one preloaded label-only popup, so each call reconfigures the same instance.
        var popup =  UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        bool invalidBtnStyle;
        // An unsupported style is replaced by OK/Cancel and the switch runs once more; a style
        // such as BUTTON_BUYCANCEL ends with OK/Cancel buttons.
        do{
            invalidBtnStyle = false;
            switch(a_btnStyle)
            {
            case E_BUTTONSTYLE.BUTTON_OKONLY:
            popup.SetButtonStyle(a_btnStyle, () =>
            {
                if (resultCB != null)
                    resultCB(E_POPUPRESULT.Ok);
            });
            // OK-only takes the first action string; the two-button styles need at least two
            // strings, or they keep their default labels.
            if(a_actionStr!=null && a_actionStr.Length>0)
                popup.SetOkCancelButtonLabel(a_actionStr[0], "");
            break;
            case E_BUTTONSTYLE.BUTTON_CLOSEONLY:
            popup.SetButtonStyle(a_btnStyle, () =>
            {
                if (resultCB != null)
                    resultCB(E_POPUPRESULT.Ok);
            }, () =>
            {
                if (resultCB != null)
                    resultCB(E_POPUPRESULT.Close);
            });
            // The close button reports Close while the other one reports Ok.
            if (a_actionStr != null && a_actionStr.Length > 1)
                popup.SetOkCancelButtonLabel(a_actionStr[0], a_actionStr[1]);
            break;
            case E_BUTTONSTYLE.BUTTON_OKCANCEL:
            popup.SetButtonStyle(a_btnStyle, () =>
            {
                if (resultCB != null)
                    resultCB(E_POPUPRESULT.Ok);
            }, () =>
            {
                if (resultCB != null)
                    resultCB(E_POPUPRESULT.Cancel);
            });
            if(a_actionStr!=null && a_actionStr.Length>1)
                popup.SetOkCancelButtonLabel(a_actionStr[0], a_actionStr[1]);
            break;
            default:
                invalidBtnStyle = true;
                a_btnStyle = E_BUTTONSTYLE.BUTTON_OKCANCEL;
                break;
            }
        } while (invalidBtnStyle);

        // The body label is set only when the text is non-empty, while the title is always set.
        if(!string.IsNullOrEmpty(a_labelStr))
            popup.SetLabeStyle(a_lblStyle, a_labelStr);
        popup.SetTitleLabel(a_titleStr);
        return popup;
    }

    private void gotoInventory()
    {
		// During a survival match the player must confirm leaving survival before reaching the
		// inventory.
		if (SurvivalUtil.bMatchStart)
		{
			string message = LocalSwitch.GetLocalUIString( 1840 );
			message += "\n";
			message += LocalSwitch.GetLocalUIString( 1841 );

			UnitySingleton<SurvivalManager>.I.Show_CommonPopup( message, E_BUTTONSTYLE.BUTTON_OKCANCEL, UnitySingleton<SurvivalManager>.I.LeaveSurvival );
		}
		else
		{
			SurvivalUtil.LeaveSurvivalForm();
            // Leaves the survival form, then fades to the survival inventory without pushing
            // history.
            StartCoroutine(FadeShowForm(EFormType.SurvivalInventoryForm, true));
		}
    }

    private void buyInvenRpc()
    {
        // Not enough cash opens the charge screen for the shortfall: price 300 with cash 120 asks
        // for 180.
        if (Cache.Me.TotalCash() < _invenAddPrice)
        {
            ShopDataHelp.ShopDataHelper.ShowGoodsCharge(_invenAddPrice - Cache.Me.TotalCash(), ItemSubCategory.Goldbar);
        }
        else
        {
            // A null error means the slot purchase succeeded: a toast with the slot increase is
            // shown and the top hud is refreshed; any error goes to the common error popup.
            InventoryRpcHelper.BuyInventorySlot(e => {
                if (e == null)
                {
                    SimpleToastPopup.CreateSimpleToastPopup(string.Format(LocalSwitch.GetLocalUIString(1287), _invenAddCount));
                    UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });
        }
    }
}
