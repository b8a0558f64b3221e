/*
 * Text-input dialog whose OK button works in one of three modes set by SetOkButtonType. Close
 * hands the input to the confirm callback and closes. Reset hands it over and clears the field.
 * Price checks the gold bar balance against a stored price. A short balance opens the goods charge
 * flow, with this popup's close as the shop callback. Otherwise a confirmation popup appears, and
 * it passes the input on and clears the field. An optional close callback can veto closing by
 * returning false.
 */
using System;
using UnityEngine;

public class Popup_LabelMessageInput : BaseDialog
{
	public UILabel TitleLabel;
	public UILabel DescLabel;
	public UILabel DescSubLabel;
	public UIInput CheckInput;
	public GameObject OkButton;
	public GameObject PriceButton;
	public GameObject PriceOnBg;
	public GameObject PriceOffBg;
	public UILabel PriceLabel;
	public UILabel InputLabel;

	public override EPopUpType Type
	{
		get { return EPopUpType.Popup_LabelMessageInput; }
	}

	public enum OkButton_Type
	{
		Close,
		Reset,
		Price
	};

	/// <summary>
	/// Defaults to Close, so OnOk closes the popup unless another mode was chosen.
	/// </summary>
	private OkButton_Type buttonType = OkButton_Type.Close;

	private Action<string> OnConfirm;
	private Func<bool> OnCloseAction;
	/// <summary>
	/// Set only by SetPriceButton and stays 0 for the other modes.
	/// </summary>
	private int price;

	private void Awake()
	{
		Initialize();
	}

	private void Initialize()
	{
		DescLabel.text = string.Empty;
		CheckInput.value = string.Empty;
		DescSubLabel.text = string.Empty;
	}

	public override void OnClose()
	{
		// A null close callback always allows closing; a callback returning false leaves the popup
		// open.
		if (OnCloseAction != null && OnCloseAction() == false)
		{
			return;
		}

		base.OnClose();
	}

	public void SetInputStartingMesasge(string message)
	{
		InputLabel.text = message;
	}

	public void SetSubLabel(params object[] messages)
	{
		string value = string.Empty;
		// Joins values with a newline between them and none at the end, so ("a", 3) gives "a\n3"
		// and no values give an empty string.
		for (int i = 0; i < messages.Length; i++)
		{
			value += messages[i];
			if (i < (messages.Length - 1))
			{
				value += "\n";
			}
		}
		DescSubLabel.text = value;
	}

	public void SetConfirmAction(Action<string> onConfirm)
	{
		this.OnConfirm = onConfirm;
	}

	public void SetCloseAction(Func<bool> onCloseAction)
	{
		this.OnCloseAction = onCloseAction;
	}

	public void SetTitle(string title)
	{
		TitleLabel.text = title;
	}

	public void SetDesc(string desc)
	{
		DescLabel.text = desc;
	}

	public void SetOkButtonType(OkButton_Type type, int price = 0)
	{
		buttonType = type;
		// Exactly one of the plain OK button and the price button is visible.
		OkButton.SetActive(type != OkButton_Type.Price);
		PriceButton.SetActive(type == OkButton_Type.Price);

		if (type == OkButton_Type.Price)
		{
			SetPriceButton(price);
		}
	}

	public void SetPlaceHolder(string a_holder)
	{
		CheckInput.defaultText = a_holder;
		// The placeholder is also written as the current value, so GetInputValue returns it until
		// the user edits the field.
		CheckInput.value = a_holder;
	}

	public string GetInputValue()
	{
		return CheckInput.value;
	}

	public void OnOk()
	{
		if (buttonType == OkButton_Type.Price)
		{
			onPriceStateOk();
		}
		else 
		{
			if (OnConfirm != null)
			{
				OnConfirm(CheckInput.value);
			}

			if (buttonType == OkButton_Type.Close)
			{
				OnClose();
			}
			else
			{
				resetInput();
			}
		}
	}

	private void onPriceStateOk()
	{
		bool isEnough = UIHelp.UIHelper.IsEnoughGoods((int)ItemSubCategory.Goldbar, price);

		if (isEnough == false)
		{
			// The shortfall is the price minus the total cash, e.g. a price of 500 with 320 cash
			// asks the charge flow for 180.
			var difference = price - Cache.Me.TotalCash();
            // Registered before the charge popup opens, so the shop callback closes this dialog.
            ShopDataHelp.ShopDataHelper.ShopCallback = this.OnClose;
			ShopDataHelp.ShopDataHelper.ShowGoodsCharge(difference, ItemSubCategory.Goldbar);
		}
		else
		{
			string title = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.CallNameChangePopup_Title);
			string message = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.CallNameChangePopup_Desc);

			// The input is confirmed only if the player accepts this second popup, through
			// priceCallback.
			Singleton<UIManager>.I.ShowLabelOnlyPopup(title, message, E_BUTTONSTYLE.BUTTON_OKCLOSE, E_LABELSTYLE.LABEL_ONLY, priceCallback);
		}
	}

	private void priceCallback()
	{
		if(OnConfirm != null)
		{
			OnConfirm(CheckInput.value);
		}

		resetInput();
	}

	private void resetInput()
	{
		CheckInput.value = string.Empty;
	}

	private void SetPriceButton(int _price)
	{
		// The on/off backgrounds reflect the balance at setup time; onPriceStateOk checks again
		// when OK is clicked.
		bool isEnough = Cache.Me.TotalCash() >= _price;
		price = _price;

		PriceOnBg.SetActive(isEnough);
		PriceOffBg.SetActive(!isEnough);

		PriceLabel.text = price.ToString();
	}
}
