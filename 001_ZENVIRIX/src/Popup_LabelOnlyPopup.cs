/*
 * General message popup with four body-label layouts and a button row chosen by an E_BUTTONSTYLE
 * value. SetButtonStyle stores a positive and a negative callback. Each click handler calls
 * OnClose first and then runs its callback, clearing it afterwards only if the callback did not
 * assign a new one. OnClose hides and unregisters the popup and runs the positive callback itself
 * for the OK-only style. During battle loading with no positive callback left, it sends the battle
 * back to the lobby. It can also quit the application on Escape and undoes a button swap. During
 * battle loading, Show reparents the popup under the battle loading viewer's UI root.
 */
using System;
using UnityEngine;

public class Popup_LabelOnlyPopup : BaseDialog
{
	[SerializeField]
	private UILabel LabelTitle;

	[SerializeField]
	private GameObject _LableType1;

	[SerializeField]
	private GameObject _LableType2;

	[SerializeField]
	private GameObject _LableType3;

	[SerializeField]
	private GameObject _LableType4;

	[SerializeField]
	private UILabel Label1Basic;

	[SerializeField]
	private UILabel Label2Basic;

	[SerializeField]
	private UILabel Label3Basic;

	[SerializeField]
	private UILabel Label4Basic;

	[SerializeField]
	private UILabel LabelTip;

	[SerializeField]
	private UILabel LabelTip3;

	[SerializeField]
	private UILabel LabelTip4;

	[SerializeField]
	private UILabel LabelPoint3;

	[SerializeField]
	private UILabel LabelPoint4;

	[SerializeField]
	private GameObject CloseButton;

	[SerializeField]
	private UILabel m_okButtonLabel;

	[SerializeField]
	private GameObject OkButton;

	[SerializeField]
	private GameObject PriceButton;

	[SerializeField]
	private GameObject QuestButton;

	[SerializeField]
	private GameObject StartButton;

	[SerializeField]
	private GameObject PermissionButton;

	[SerializeField]
	private GameObject BuyOrCencelButton;

	[SerializeField]
	private UITexture PriceIcon;

	[SerializeField]
	private UILabel PriceLabel;

	[SerializeField]
	private UILabel PriceBtnLabel;

	[SerializeField]
	private UILabel PermissionLinkLabel;

	[SerializeField]
	private UILabel PermissionExitLabel;

	[SerializeField]
	private UILabel StartBtnLabel;

	[SerializeField]
	private UILabel BuyCalcelLabel;

	public override EPopUpType Type
	{
		get { return EPopUpType.Popup_LabelOnlyPopup; }
	}

	/// <summary>
	/// The default is OK-only, so OnClose runs the positive callback unless SetButtonStyle chose
	/// another style.
	/// </summary>
	private E_BUTTONSTYLE ButtonStyle = E_BUTTONSTYLE.BUTTON_OKONLY;

	private bool isBattle;
	/// <summary>
	/// Set to true only by SetBackButtonIsAppClose; nothing shown here resets it.
	/// </summary>
	private bool backButtonIsAppClose;
	/// <summary>
	/// When true, Click_CloseButton closes without running the negative callback; nothing shown
	/// here resets it.
	/// </summary>
	private bool isOnlyClose;

	private System.Action eventFuncYES = null;
	private System.Action eventFuncNO = null;

	/// <summary>
	/// Records whether the two option buttons are currently swapped, so OnClose can put them back.
	/// </summary>
	private bool m_btnPosSwapped;

	public override void Show()
	{
		base.Show();
		LabelTitle.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01);
		if (LoadingViewerUtil.IsBattleLoading)
		{
			//전투 종료시 Popup 출력 시, 기존에 EPopupTyep.ShowPopup 에서 
			//Popup을 Hierarchy 구조상 최 상단으로 올리는 것으로 화면 출력하고,
			//전투 시 Popup 출력이 제대로 안 되던 문제가 해결됨.
			transform.SetParent(MainStorage.BattleLoadingViewer.uiRoot, false);
			gameObject.layer = 12;
		}
	}

	public override void OnClose()
	{
		OnHide();
		UnRegist();

		//닫을 때 쪽지 확인 팝업이면, 함수를 실행 시켜준다.(화면에 사라지기 전 또 Popup_LabelOnlyPopup를 Load하는 경우가 있음.)
		if (ButtonStyle == E_BUTTONSTYLE.BUTTON_OKONLY)
		{
			// Because this runs inside OnClose, the OK-only style fires the positive callback on
			// every close path. Click_ButtonOK then finds it already cleared unless the callback
			// set a new one.
			if (eventFuncYES != null)
			{
				// The copy lets the check below tell whether the callback replaced the handler;
				// only the original one is cleared.
				var tempEvent = eventFuncYES;
				eventFuncYES();
				//혹시라도 eventFuncYES Invoke가 호출한 쪽에서 다시 설정한 eventFuncYES를 날리는 것을 방지
				if (tempEvent == eventFuncYES)
				{
					eventFuncYES = null;
				}
			}
		}

		// A positive callback still set at this point suppresses the lobby return. In the OK/close
		// style, Click_ButtonOK calls OnClose before running its callback, so no transition
		// happens on that path.
		if(LoadingViewerUtil.IsBattleLoading && eventFuncYES == null)
		{
			if (SurvivalUtil.bInnerBattle)
			{
				BattleSceneManager.Manager.StateController.GotoSurvivalToLobby();
			}
			else
			{
				BattleSceneManager.Manager.StateController.GotoLobby();
			}
		}

		// GetKeyDown is true only in the frame Escape went down, so the app quits only when that
		// key press closed the popup.
		if (Input.GetKeyDown(KeyCode.Escape) && backButtonIsAppClose)
		{
			//안드로이드 어플리케이션 종료
			Application.Quit();
		}

		// Swapping again restores the original layout before the popup is reused.
		if (m_btnPosSwapped)
		{
			BtnPosSwap();
		}
	}

	public void Click_CloseButton()
	{
		// Closes first; in the OK-only style that close has already run the positive callback
		// before the negative one is considered.
		OnClose();

		if (isOnlyClose == true) return;
		if(eventFuncNO != null)
		{
			var tempEvent = eventFuncNO;
			eventFuncNO();

			//혹시라도 eventFuncNO Invoke가 호출한 쪽에서 다시 설정한 eventFuncNO를 날리는 것을 방지
			if (tempEvent == eventFuncNO)
			{
				eventFuncNO = null;
			}
		}
	}

	public void SetTitleLabel(string title)
	{
		this.LabelTitle.text = title;
	}
	
	public void Click_ButtonOK()
	{		
		OnClose();

		if(eventFuncYES != null)
		{
			var tempEvent = eventFuncYES;
			eventFuncYES();

			//혹시라도 eventFuncYES Invoke가 호출한 쪽에서 다시 설정한 eventFuncYES를 날리는 것을 방지
			if (tempEvent == eventFuncYES)
			{
				eventFuncYES = null;
			}
		}
	}

	public void Click_ButtonPrice()
	{
		OnClose();

		if (eventFuncYES != null)
		{
			var tempEvent = eventFuncYES;
			eventFuncYES();

			//혹시라도 eventFuncYES Invoke가 호출한 쪽에서 다시 설정한 eventFuncYES를 날리는 것을 방지
			if (tempEvent == eventFuncYES)
			{
				eventFuncYES = null;
			}
		}
	}

	public void Click_ButtonQuestNow()
	{
		OnClose();
		if(eventFuncYES != null)
		{
			var tempEvent = eventFuncYES;
			eventFuncYES();

			//혹시라도 eventFuncYES Invoke가 호출한 쪽에서 다시 설정한 eventFuncYES를 날리는 것을 방지
			if (tempEvent == eventFuncYES)
			{
				eventFuncYES = null;
			}
		}
	}

	public void Click_ButtonQuestLater()
	{
		OnClose();
		if(eventFuncNO != null)
		{
			var tempEvent = eventFuncNO;
			eventFuncNO();

			//혹시라도 eventFuncNO Invoke가 호출한 쪽에서 다시 설정한 eventFuncNO를 날리는 것을 방지
			if (tempEvent == eventFuncNO)
			{
				eventFuncNO = null;
			}
		}
	}

	//라벨 스타일 정하기
	public void SetLabeStyle(E_LABELSTYLE typeLabel, params object[] value)
	{
		string strText = string.Empty;		
		// A null or empty argument list leaves every label and the active layout unchanged.
		if (value != null && value.Length > 0)
		{
			if (typeLabel == E_LABELSTYLE.LABEL_ONLY)
			{
				this.Label1Basic.text = value[0].ToString();
			}
			else if (typeLabel == E_LABELSTYLE.LABEL_CAPTION)
			{
				// Too few values return before the layout switch below, so the previously active
				// layout stays visible.
				if (value.Length < 2)
				{
					return;
				}
				
				this.Label2Basic.text = value[0].ToString();
				this.LabelTip.text = value[1].ToString();
			}
			else if (typeLabel == E_LABELSTYLE.LABEL_POINT)
			{
				if (value.Length < 3)
				{
					return;
				}

				// For example ("body", 120, "tip") sets the body to "body", the point label to
				// "120" and the tip to "tip".
				this.Label3Basic.text = value[0].ToString();
				this.LabelPoint3.text = value[1].ToString();
				this.LabelTip3.text = value[2].ToString();
			}
			else if (typeLabel == E_LABELSTYLE.LABEL_BAN)
			{
				if (value.Length < 3)
				{
					return;
				}

				this.Label4Basic.text = value[0].ToString();
				this.LabelPoint4.text = value[1].ToString();
				this.LabelTip4.text = value[2].ToString();
			}

			// Exactly one layout object stays active; a style outside these four hides all of
			// them.
			this._LableType1.SetActive(typeLabel == E_LABELSTYLE.LABEL_ONLY);
			this._LableType2.SetActive(typeLabel == E_LABELSTYLE.LABEL_CAPTION);
			this._LableType3.SetActive(typeLabel == E_LABELSTYLE.LABEL_POINT);
			this._LableType4.SetActive(typeLabel == E_LABELSTYLE.LABEL_BAN);
		}
	}

	public void SetButtonStyle(E_BUTTONSTYLE typeLabel, System.Action positive = null, System.Action negative = null)
	{
		// Both callbacks are replaced on each call, so omitting one clears any earlier handler.
		ButtonActiveSetting(typeLabel);
		eventFuncYES = positive;
		eventFuncNO = negative;
	}

	//Confirm 버튼 라벨 변경
	public void SetOkBtnLabel(string label)
	{
		m_okButtonLabel.text = label;
	}

	public void SetOnlyClose()
	{
		isOnlyClose = true;
	}
	
	private void ButtonActiveSetting(E_BUTTONSTYLE type)
	{
		ButtonStyle = type;

		// OK shows for OKCLOSE, OKONLY and SYSTEM. The close button hides for SYSTEM, PERMISSION,
		// LOAD and OKONLY and shows for every other style.
		this.OkButton.gameObject.SetActive(type == E_BUTTONSTYLE.BUTTON_OKCLOSE || type == E_BUTTONSTYLE.BUTTON_OKONLY || type == E_BUTTONSTYLE.BUTTON_SYSTEM ? true : false);
		this.PriceButton.gameObject.SetActive(type == E_BUTTONSTYLE.BUTTON_PRICE ? true : false);
		this.QuestButton.gameObject.SetActive(type == E_BUTTONSTYLE.BUTTON_QUEST ? true : false);		
		this.CloseButton.SetActive(type == E_BUTTONSTYLE.BUTTON_SYSTEM || type == E_BUTTONSTYLE.BUTTON_PERMISSION || 
		                      type == E_BUTTONSTYLE.BUTTON_LOAD || type == E_BUTTONSTYLE.BUTTON_OKONLY ? false : true);                           
		this.StartButton.SetActive(type == E_BUTTONSTYLE.BUTTON_START ? true : false);          
		this.PermissionButton.SetActive(type == E_BUTTONSTYLE.BUTTON_PERMISSION ||
		                      type == E_BUTTONSTYLE.BUTTON_LOAD || type == E_BUTTONSTYLE.BUTTON_WITHDRAWAL
		                      || type == E_BUTTONSTYLE.BUTTON_OKCANCEL ? true : false);
		this.BuyOrCencelButton.SetActive(type == E_BUTTONSTYLE.BUTTON_BUYCANCEL);
		// LOAD and OKCANCEL get localized yes/no texts and WITHDRAWAL gets withdrawal/menu texts.
		// Other styles keep whatever the link and exit labels held before.
		if(type == E_BUTTONSTYLE.BUTTON_LOAD || type == E_BUTTONSTYLE.BUTTON_OKCANCEL)
			SetOkCancelButtonLabel(LocalSwitch.GetLocalUIString((int)UI_MESSAGE.PopupYes), LocalSwitch.GetLocalUIString((int)UI_MESSAGE.PopupNo));
		else if(type == E_BUTTONSTYLE.BUTTON_WITHDRAWAL)
			SetOkCancelButtonLabel(LocalSwitch.GetLocalUIString((int)UI_MESSAGE.PAC_btnWithdrawal), LocalSwitch.GetLocalUIString((int)UI_MESSAGE.PAC_btnMenu));
	}

	public void SetStyle(string strText, System.Action funcOK)
	{
		// Forces the single-label layout and the OK button without changing ButtonStyle, the close
		// button or the negative callback.
		this._LableType1.SetActive(true);
		this._LableType2.SetActive(false);
		this._LableType3.SetActive(false);
		this._LableType4.SetActive(false);

		this.PriceButton.gameObject.SetActive(false);
		this.QuestButton.gameObject.SetActive(false);
		this.OkButton.gameObject.SetActive(true);

		this.Label1Basic.text = strText;		

		eventFuncYES = funcOK;
	}

	public void SetPriceButtonString(ItemSubCategory costType, int price, string str = "")
	{
		string itemAssetName = UIHelp.UIHelper.GetGoodsAssetName(costType);

		// An empty asset name leaves the previous price icon in place.
		if(!string.IsNullOrEmpty(itemAssetName))
		{
			PriceIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(itemAssetName, "image.assetbundle");
			UIHelp.UIHelper.LoadAlphaTexture(PriceIcon, itemAssetName, "image.assetbundle");
		}

		SetPriceButtonString(price, str);
	}

	public void SetPriceButtonString(Texture2D priceIcon, int price, string str = "")
	{
		if(priceIcon != null)
		{
			PriceIcon.mainTexture = priceIcon;
		}

		SetPriceButtonString(price, str);
	}

	private void SetPriceButtonString(int price, string str = "")
	{
		// Both price labels use "#,0", so 1500 shows as "1,500" and 0 as "0".
		this.PriceLabel.text = string.Format("{0:#,0}", price);
		this.BuyCalcelLabel.text = string.Format("{0:#,0}", price);
		// An empty string falls back to the localized default button text.
		if(str != string.Empty)
			this.PriceBtnLabel.text = str;
		else
			this.PriceBtnLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.EventShop_btnGo);
	}

	public void SetStartButtonString(string _okLabel)
	{
		this.StartBtnLabel.text = _okLabel;
	}

	public void SetOkCancelButtonLabel(string _okLabel, string _cancelLabel)
	{
		// Null or empty arguments keep the label's existing text.
		if(!string.IsNullOrEmpty(_okLabel)) this.PermissionLinkLabel.text = _okLabel;
		if(!string.IsNullOrEmpty(_cancelLabel)) this.PermissionExitLabel.text = _cancelLabel;
	}

	public void SetBackButtonIsAppClose()
	{
		backButtonIsAppClose = true;
	}

	public void ButtonPositionSwap()
	{
		// Only the OK/cancel style can swap; other styles ignore the request.
		if (ButtonStyle != E_BUTTONSTYLE.BUTTON_OKCANCEL)
		{
			return;
		}

		BtnPosSwap();
	}

	private void BtnPosSwap()
	{
		// Swaps the world positions of the two labels' parents and toggles the flag, so two swaps
		// restore the layout.
		var temp = this.PermissionLinkLabel.transform.parent.position;
		this.PermissionLinkLabel.transform.parent.position = this.PermissionExitLabel.transform.parent.position;
		this.PermissionExitLabel.transform.parent.position = temp;
		m_btnPosSwapped = !m_btnPosSwapped;
	}

	public bool AlreadyShown(string a_title, string a_desc)
	{
		// True only while shown and active with an exact match on the title and the single-layout
		// body label; text in the other layouts is not compared.
		if (mIsShow && gameObject.activeSelf)
		{
			return (LabelTitle != null && LabelTitle.text.Equals(a_title) && Label1Basic != null && Label1Basic.text.Equals(a_desc));
		}
		else
		{
			return false;
		}
	}
}
