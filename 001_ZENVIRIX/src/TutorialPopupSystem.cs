/*
 * Runs a step-by-step tutorial overlay over the UI under this object's parent. Each step reads the
 * entries at CurStepIndex in TutorialUI.TutorialInfo: a tip direction, a tip message, an object
 * name and an optional box indicator. Play shows the title on step 0. SetTutorial then fills the
 * tip, shows the matching tip panel and buttons, and picks how the step ends: an effect or
 * animation finishing, a flag on TutorialUI turning true, or a click on a collider found by name
 * while other colliders are disabled. Each path calls NextStep, which advances both this index and
 * the manager's CurStep. On the last step it calls Stop instead, which re-enables colliders,
 * destroys this object and clears the manager's tutorial.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TutorialPopupSystem : MonoBehaviour 
{
	public enum Direction
	{
		NONE = 0,
		LEFT,
		RIGHT,
		TOP,
		BOTTOM
	}

	public Animation TitleAnimation;
	public UILabel TitleLabel;
	public UILabel TitleShadowLabel;
	public GameObject LeftTipObj;
	public GameObject RightTipObj;
	public GameObject TopTipObj;
	public GameObject BottomTipObj;
	public UILabel LeftTipLabel;
	public UILabel RightTipLabel;
	public UILabel TopTipLabel;
	public UILabel BottomTipLabel;
	public GameObject LeftButtonObj;
	public GameObject LeftCloseButtonObj;
	public GameObject RightButtonObj;
	public GameObject TopButtonObj;
	public GameObject BottomButtonObj;
	public GameObject BottomCloseButtonObj;
	public GameObject InfoObj;

	/// <summary>
	/// Zero-based index into the TutorialInfo arrays; NextStep advances it together with the
	/// manager's CurStep.
	/// </summary>
	[NonSerialized]
	public int CurStepIndex = 0;

	[NonSerialized]
	public TutorialUIBase TutorialUI;

	/// <summary>
	/// Object the current step waits on: an effect or animation found by SetEffect, or the button
	/// bound by AddClickAction; null between steps.
	/// </summary>
	GameObject TargetObject;
	Tutorial_Indicator Indicator;
	Tutorial_Indicator BoxIndicator;
    /// <summary>
    /// Set when the step's collider came from a scroll list item, so RemoveClickAction knows to
    /// re-enable the scroll panel.
    /// </summary>
    bool CurStepIsScrollView = false;
	
	void Awake()
	{
		TitleAnimation.gameObject.SetActive(false);
		LeftTipObj.SetActive(false);
		RightTipObj.SetActive(false);
		TopTipObj.SetActive(false);
		BottomTipObj.SetActive(false);
		LeftButtonObj.SetActive(false);
		RightButtonObj.SetActive(false);
		TopButtonObj.SetActive(false);
		BottomButtonObj.SetActive(false);
		BottomCloseButtonObj.SetActive(false);
		LeftCloseButtonObj.SetActive(false);
		InfoObj.SetActive(false);
		TitleLabel.text = string.Empty;
		TitleShadowLabel.text = string.Empty;
		LeftTipLabel.text = string.Empty;
		RightTipLabel.text = string.Empty;
		TopTipLabel.text = string.Empty;
		BottomTipLabel.text = string.Empty;
	}

	void Start () 
	{

	}
	
	void Update () 
	{
	}

	public IEnumerator StartTitleAnimation()
	{
        QuestHelper.HideIndicator();

        if (TutorialUI.ShowTitle==true)
        {
            SetTutorialTitle(TutorialUI.TutorialCode);
            TitleAnimation.gameObject.SetActive(true);
            TitleAnimation.Play();
            yield return WhilePlaying(TitleAnimation);
        }

		// Runs whether or not the title was shown, and before SetTutorial, so a subclass can
		// populate its screen before step 0 looks up colliders by name.
		TutorialUI.OnFinishTitleAnimation();

        InfoObj.SetActive(TutorialUI.ShowInfo);
       
        SetTutorial();
	}

	/// <summary>
	/// Nested coroutine that yields one frame at a time until the animation stops.
	/// </summary>
	public IEnumerator WhilePlaying(Animation animation)
	{
		while (animation.isPlaying)
			yield return null;
	}

	public void SetTutorialTitle(TutorialCode code)
	{
		string titleString = string.Empty;

		// Codes not listed here leave both title labels empty.
		if ( code == TutorialCode.Skill)
		{
			titleString = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SysTutorialTitlePassive);
		}
		else if ( code == TutorialCode.ArenaBox )
		{
			titleString = LocalSwitch.GetLocalTutorialMessage(99).Text;
		}
		else if ( code == TutorialCode.Enchant )
		{
			titleString = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SysTutorialTitleEnchant);
		}
		else if ( code == TutorialCode.Evolve )
		{
			titleString = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SysTutorialTitleEvolve);
		}
		else if ( code == TutorialCode.RivalRanking )
		{
			titleString = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SysTutorialTitleRivalRanking);
		}
		else if( code == TutorialCode.Guild )
		{
			titleString = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SysTutorialTitleGuild);
		}

		TitleLabel.text = titleString;
		TitleShadowLabel.text = titleString;
	}

	public void NextStep()
	{
		// With three tip directions and CurStepIndex 2 the tutorial stops; at CurStepIndex 1 both
		// counters move to 2 and the next step plays.
		if ( IsFinalStep() )
		{
			Stop();
		}
		else
		{
			Singleton<TutorialManager>.Instance.CurStep++;
			CurStepIndex++;
			Play();
		}
	}

	public void Stop()
	{
		// Colliders are re-enabled first because the steps disabled every other collider under the
		// parent; Destroy takes effect at frame end, so ClearTutorial still runs.
		RelieveBoxColiderEnable();

		Destroy(gameObject);

		Singleton<TutorialManager>.Instance.ClearTutorial();
	}

	public void Play()
	{
		// Called before each step is built, so any subclass state for this step is already in
		// place.
		TutorialUI.OnPrePlay(CurStepIndex);

		// Step 0 plays the title first; that coroutine calls SetTutorial itself when it is done.
		if ( CurStepIndex == 0 )
		{
			StartCoroutine(StartTitleAnimation());
		}
		else
		{
			SetTutorial();
		}
	}

	public void SetTutorial()
	{
		// Order matters: tip text first, then the visible tip and buttons, then how the step
		// advances.
		SetTip();
		CheckUIWithDirection();
		CheckTutorialStepItem();
	}

	public void SetBoxColliderEnable()
	{
		// A visible reconnect popup under the same parent ends the tutorial instead of binding a
		// click.
		if( IsShowingReconnectPopup())
		{
			Singleton<TutorialManager>.Instance.ForceStopTutorial();
			return;
		}
		
		BoxCollider col = GetBoxColliderEnable();
		if ( col != null ) {
			// The click handler is bound first; quest indicators are hidden before the tutorial's
			// box and pointer indicators are added.
			AddClickAction(col);
            QuestHelper.HideIndicator();
            AddBoxIndicator();
            AddIndicator(col);
		}
	}

	void SetTip()
	{
		// Direction NONE yields no label, so the tip text is left as it was.
		UILabel label = GetTipLabel(TutorialUI.TutorialInfo.TipDirections[CurStepIndex]);
		if ( label != null ) {
			label.text = LocalSwitch.GetLocalTutorialMessage((int)TutorialUI.TutorialInfo.Tips[CurStepIndex]).Text;
		}
	}

	void CheckUIWithDirection()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		Direction direction = TutorialUI.TutorialInfo.TipDirections[CurStepIndex];

        bool isNextButton = IsOnNextButton(buttonName);

		// Tip panels and next buttons from the previous step are hidden; the two close buttons are
		// not reset here.
		LeftTipObj.SetActive(false);
		RightTipObj.SetActive(false);
		TopTipObj.SetActive(false);
		BottomTipObj.SetActive(false);
		LeftButtonObj.SetActive(false);
		RightButtonObj.SetActive(false);
		TopButtonObj.SetActive(false);
		BottomButtonObj.SetActive(false);

		if ( direction == Direction.LEFT )
		{
			LeftTipObj.SetActive(true);
			// On the last step the left and bottom tips show their close button instead of the
			// next button; right and top always use the next button.
			if( TutorialUI.TutorialInfo.TipDirections.Length -1 == CurStepIndex)
			{
                // Buttons appear only when the step's object name starts with one of the next or
                // close prefixes checked by IsOnNextButton.
                LeftCloseButtonObj.SetActive (isNextButton);
			}
			else{
                LeftButtonObj.SetActive (isNextButton);
			}
		}
		else if ( direction == Direction.RIGHT )
		{
			RightTipObj.SetActive(true);
			RightButtonObj.SetActive(isNextButton);
		}
		else if ( direction == Direction.TOP )
		{
			TopTipObj.SetActive(true);
			TopButtonObj.SetActive(isNextButton);
		}
		else if ( direction == Direction.BOTTOM )
		{
			BottomTipObj.SetActive(true);
			if( TutorialUI.TutorialInfo.TipDirections.Length -1 == CurStepIndex)
			{
				BottomCloseButtonObj.SetActive (isNextButton);
			}
			else{
				BottomButtonObj.SetActive (isNextButton);
			}
		}
	}

	public void CheckTutorialStepItem()
	{
		// The checks run in this order, so an "Effect/..." name is never read as a wait keyword;
		// any other name is treated as a collider to click.
		if ( IsEffectItem() )
		{
			SetEffect();
		}
		else if ( IsWaitRpc() )
		{
			SetWaitRpc();
		}
		else if ( IsWaitToast() )
		{
			SetWaitToast();
		}
		else if ( IsWaitForm() )
		{
			SetWaitForm();
		}
		else
		{
			SetBoxColliderEnable();
		}
	}

	void SetWaitRpc()
	{
		StartCoroutine(WaitRpc());
	}

	void SetWaitToast()
	{
		StartCoroutine(WaitToast());
	}

	void SetWaitForm()
	{
		StartCoroutine(WaitForm());
	}

	void SetEffect()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		// Names of the form "Effect/Name" or "Animation/Name" pick a component under the parent by
		// exact name; if several match, the last one wins.
		string[] splits = buttonName.Split(new char[]{'/'});
		if ( splits.Length > 1 )
		{
			if ( splits[0].Equals("Effect"))
			{
				UIEffectSystem[] UIeffects = gameObject.transform.parent.GetComponentsInChildren<UIEffectSystem>();
				// Particle systems are searched only when there is no UIEffectSystem anywhere
				// under the parent.
				if ( UIeffects.Length > 0 )
				{
					foreach ( UIEffectSystem effect in UIeffects )
					{
						if (effect.name.Equals(splits[1]))
						{
							TargetObject = effect.gameObject;
						}
					}
				}
				else
				{
					ParticleSystem[] particleEffects = gameObject.transform.parent.GetComponentsInChildren<ParticleSystem>();
					foreach ( ParticleSystem effect in particleEffects )
					{
						if (effect.name.Equals(splits[1]))
						{
							TargetObject = effect.gameObject;
						}
					}
				}
			}
			else if ( splits[0].Equals("Animation"))
			{
				Animation[] animations = gameObject.transform.parent.GetComponentsInChildren<Animation>();
				foreach ( Animation animation in animations )
				{
					if (animation.name.Equals(splits[1]))
					{
						TargetObject = animation.gameObject;
					}
				}
			}
		}

		// With no match, no coroutine starts and nothing here advances the step.
		if ( TargetObject != null )
		{
			StartCoroutine(WaitEffect());
		}
	}

	IEnumerator WaitRpc()
	{
		// The flag is reset before waiting so that a true value left from earlier doesn't advance
		// this step at once; WaitUntil re-checks it every frame.
		TutorialUI.CompleteRpc = false;

		yield return new WaitUntil(() => TutorialUI.CompleteRpc == true);

		NextStep();
	}

	IEnumerator WaitToast()
	{
		TutorialUI.CloseToast = false;

		yield return new WaitUntil(() => TutorialUI.CloseToast == true);

		NextStep();
	}

	IEnumerator WaitForm()
	{
		TutorialUI.ShowForm = false;

		yield return new WaitUntil(() => TutorialUI.ShowForm == true);

		NextStep();
	}

	IEnumerator WaitEffect()
	{
		// Components are checked in the order UIEffectSystem, ParticleSystem, Animation; if none
		// is present, the step advances immediately.
		UIEffectSystem effect = TargetObject.GetComponent<UIEffectSystem>();
		if ( effect != null )
		{
			while (effect.IsPlaying) 
			{
				yield return null;
			}
		}
		else
		{
			ParticleSystem particleSystem = TargetObject.GetComponent<ParticleSystem>();
			if(particleSystem != null)
			{
				while (particleSystem.isPlaying) 
				{
					yield return null;
				}
			}
			else
			{
				Animation anitmation = TargetObject.GetComponent<Animation>();
				if ( anitmation != null )
				{
					while (anitmation.isPlaying) 
					{
						yield return null;
					}
				}
			}
		}

		// Cleared before NextStep because AddClickAction ignores new buttons while TargetObject is
		// set.
		TargetObject = null;
		NextStep();
	}

	bool IsEffectItem()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		string[] splits = buttonName.Split(new char[]{'/'});
		if ( splits.Length > 1 )
		{
			if ( splits[0].Equals("Effect") || splits[0].Equals("Animation"))
			{
				return true;
			}
		}
		return false;
	}

	bool IsWaitRpc()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];

		// Matched case-insensitively, so "WaitRpc" and "waitrpc" both count.
		if ( buttonName.ToLower().Equals("waitrpc"))
			return true;

		return false;
	}

	bool IsWaitToast()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];

		if ( buttonName.ToLower().Equals("waittoast"))
			return true;
		
		return false;
	}
	
	bool IsWaitForm()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		
		if ( buttonName.ToLower().Equals("waitform"))
			return true;
		
		return false;
	}

	UILabel GetTipLabel(Direction direction)
	{
		UILabel label = null;

		if ( direction == Direction.LEFT )
		{
			label = LeftTipLabel;
		}
		else if ( direction == Direction.RIGHT )
		{
			label = RightTipLabel;
		}
		else if ( direction == Direction.TOP )
		{
			label = TopTipLabel;
		}
		else if ( direction == Direction.BOTTOM )
		{
			label = BottomTipLabel;
		}
		return label;
	}
		
	public BoxCollider GetBoxColliderEnable()
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		BoxCollider boxCollider = null;
		// Includes inactive children. Every collider named exactly as the step's object is enabled
		// and all others are disabled, and the last match is returned.
		BoxCollider[] colliders = gameObject.transform.parent.GetComponentsInChildren<BoxCollider>(true);

		foreach (BoxCollider col in colliders)
		{
			if (col.gameObject.name.Equals(buttonName))
			{
				col.enabled = true;
				boxCollider = col;
			}
			else
			{
				col.enabled = false;
			}
		}
		
		string[] splits = buttonName.Split(new char[]{'/'});
		
		// For "Name/N", N must parse as an integer once a matching panel or collider is found,
		// since int.Parse throws otherwise.
		if ( splits.Length > 1 ) 
		{
			// First pass: in a UIDraggablePanel2 named Name, the list item with Index N supplies
			// its first BoxCollider, and the panel's scrolling is disabled while the step waits.
			UIDraggablePanel2[] panels = gameObject.transform.parent.GetComponentsInChildren<UIDraggablePanel2>();
			foreach ( UIDraggablePanel2 panel in panels )
			{
				if (panel.name.Equals(splits[0]))
				{
					foreach ( UIListItem item in panel.ItemList )
					{
						if (item.Index == int.Parse(splits[1]))
						{
							BoxCollider itemCol= item.Target.GetComponentInChildren<BoxCollider>();
							if( itemCol != null)
							{
								CurStepIsScrollView = true;
								panel.enabled = false;
								itemCol.enabled = true;
								boxCollider = itemCol;
							}
						}
					}
				}
			}
			
			// Second pass over active colliders counts those named Name in hierarchy order and
			// picks the N-th, zero-based, so "Slot/1" takes the second "Slot". A hit here
			// overrides the first pass.
			BoxCollider[] cols = gameObject.transform.parent.GetComponentsInChildren<BoxCollider>();
			int index = 0;
			foreach (BoxCollider col in cols)
			{
				if( col.name.Equals(splits[0]))
				{
					if ( index == int.Parse(splits[1]) )
					{
						col.enabled = true;
						boxCollider = col;
					}
					index++;
				}
			}
		}

        return boxCollider;
	}

	public void RelieveBoxColiderEnable()
	{
		// Re-enables every collider under the parent, including inactive ones, undoing the
		// per-step disabling.
		BoxCollider[] cols = gameObject.transform.parent.GetComponentsInChildren<BoxCollider>(true);
		
		foreach (BoxCollider col in cols)
		{
			col.enabled = true;
		}
	}

	bool IsOnNextButton(string buttonName)
	{
		bool bOn = false;
		if ( buttonName.StartsWith("UI_Basic_Button_Next_L") || 
		   		buttonName.StartsWith("UI_Basic_Button_Next_R") || 
		   		buttonName.StartsWith("UI_Basic_Button_Next_T") || 
		   		buttonName.StartsWith("UI_Basic_Button_Next_B") ||
				buttonName.StartsWith("UI_Delete_ButtonClose")){
			bOn = true;
		}
		return bOn;
	}

	public void AddClickAction(BoxCollider col)
	{
		// Returns early while a target is held, so a step binds at most one handler.
		if ( TargetObject != null ) {
			return;
		}			
		
		// UIButton is preferred. A UIEventListener is used only when the object has no UIButton,
		// and with neither the click is not bound.
		UIButton btn = col.gameObject.GetComponent<UIButton>();
		if ( btn != null ) {
			TargetObject = btn.gameObject;
			btn.onClick.Add(new EventDelegate(OnClickButton));
		} else {
			UIEventListener listener = col.gameObject.GetComponent<UIEventListener>();
			if( listener!=null){
				TargetObject = listener.gameObject;
				listener.onClick+=new UIEventListener.VoidDelegate(OnClickEventListener);
			}

		}
	}

	void AddIndicator(BoxCollider collider, bool isOnIndicator = true, bool isOnParticle = true)
	{
		string buttonName = TutorialUI.TutorialInfo.ObjectNames[CurStepIndex];
		bool isNextButton = IsOnNextButton(buttonName);
		
		// Created only while none exists; RemoveIndicator must clear it before a later step can
		// place a new one.
		if ( Indicator == null ) {
			Indicator = Tutorial_Indicator.CreateIndicator(collider.gameObject, isOnIndicator, isOnParticle);
		}
	}

	void AddBoxIndicator()
	{
		// BoxIndicator is optional per step; an empty array, or one too short for this step index,
		// skips it.
		if ( TutorialUI.TutorialInfo.BoxIndicator.Length == 0 || TutorialUI.TutorialInfo.BoxIndicator.Length <= CurStepIndex ) {
			return;
		}

		string boxIndicatorName = TutorialUI.TutorialInfo.BoxIndicator[CurStepIndex];
		string[] splits = boxIndicatorName.Split(new char[]{'/'});

        BoxCollider boxCollider = null;
		BoxCollider[] cols = gameObject.transform.parent.GetComponentsInChildren<BoxCollider>();

		int index = 0;
		foreach (BoxCollider col in cols)
		{
			// A bare "Name" takes the first active collider with that name, and "Name/2" takes the
			// third; the collider's size is truncated to int for the box.
			if(col.name.Equals(splits[0]))
			{
				if ( splits.Length > 1 )
				{
					if ( index == int.Parse(splits[1]) )
					{
						boxCollider = col;
						break;
					}
				}
				else
				{
					boxCollider = col;
					break;
				}
				index++;
			}
		}

		if ( boxCollider != null && BoxIndicator == null ) {
			BoxIndicator = Tutorial_Indicator.CreateBoxIndicator(boxCollider.gameObject, (int)boxCollider.size.x, (int)boxCollider.size.y);
		}
	}

	void RemoveIndicator()
	{
		if ( Indicator != null ) {
			Indicator.Destory();
			Indicator = null;
		}
	}

	void RemoveBoxIndicator()
	{
		if ( BoxIndicator != null ) {
			BoxIndicator.Destory();
			BoxIndicator = null;
		}
	}

	public void OnPre()
	{
		TutorialUI.OnPrePlay(CurStepIndex);
	}

	public void OnPost()
	{
		
	}

	public void OnClickButton()
	{
		// The clicked collider is disabled first, then handlers and indicators are removed, then
		// the step advances.
		DiableTargetBoxCollider();
		RemoveAllActionAndIndicator();
		NextStep();
	}
	public void OnClickEventListener(GameObject go, object parameter)
	{
		DiableTargetBoxCollider();
		RemoveAllActionAndIndicator();
		NextStep();
	}

	public void DiableTargetBoxCollider()
	{
		// Only a BoxCollider on the target object itself is disabled, not one on its children.
		if ( TargetObject != null )
		{
			BoxCollider col = TargetObject.GetComponent<BoxCollider>();
			if ( col != null )
			{
				col.enabled = false;
			}
		}
	}

	bool IsFinalStep()
	{
		// The length of TipDirections defines the number of steps.
		return ( TutorialUI.TutorialInfo.TipDirections.Length == CurStepIndex + 1 );
	}

	public void RemoveClickAction()
	{
		if ( TargetObject == null ) {
			return;
		}
		
		UIButton btn = TargetObject.GetComponent<UIButton>();
		if ( btn != null ) {
			btn.onClick.Remove(new EventDelegate(OnClickButton));
		}
		
		UIEventListener listener = TargetObject.GetComponent<UIEventListener>();
		if (listener != null)
		{
            listener.onClick -= new UIEventListener.VoidDelegate(OnClickEventListener);
		}

        // Must run before TargetObject is cleared, since the scroll panel is found from it.
        if ( CurStepIsScrollView) {
			CurStepIsScrollView = false;
			UIDraggablePanel2 scroll = TargetObject.GetComponentInParent<UIDraggablePanel2>();
			if ( scroll != null ) {
				scroll.enabled = true;
			}
		}

		TargetObject = null;
	}
	
	public void RemoveAllActionAndIndicator()
	{
		RemoveClickAction();
		RemoveIndicator();
		RemoveBoxIndicator();
    }


    public bool IsShowingReconnectPopup ()
	{
		bool isShowing = false;
		// Only a reconnect popup that is active and enabled under the same parent counts.
		Popup_ReconnectPopup popup = gameObject.transform.parent.GetComponentInChildren<Popup_ReconnectPopup>();
		if( popup!=null && popup.isActiveAndEnabled)
		{
			isShowing = true;
		}

		return isShowing;
	}
}
