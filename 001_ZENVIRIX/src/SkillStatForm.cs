/*
 * Runs an NGUI screen for assigning skill stat points across preset pages and tabs, in either
 * normal or survival mode as chosen by SurvivalUtil.bInnerSurvival. Show registers the static
 * instance, reads the save price, then asks the server to enter the stat page, or, when a tutorial
 * is active, clears the selected page first. Both paths end in Init, which redraws tabs, page
 * buttons, labels, equipped skill icons and the scroll list. Page buttons either switch pages
 * through the data manager or open a purchase popup. OnClose repeats the enter request with init
 * false, so no redraw follows, and drops the instance.
 */
using PresetDataHelp;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Thrift.Protocol;
using UnityEngine;

public class SkillStatForm : BaseForm
{
	/// <summary>
	/// Set in Show and cleared in OnClose; IsAlive reports whether it is set.
	/// </summary>
	public static SkillStatForm Instance;

	private const int cLeft = 0;

	private const int cRight = 1;

	[SerializeField]
	private List<SkillStatForm.TabInfo> TabInfoList;

	[SerializeField]
	private List<SkillStatForm.PageInfo> PageInfoList;

	[SerializeField]
	private List<SkillStatForm.SkillInfo> SkillInfoList;

	[SerializeField]
	private UIDraggablePanel2 Scrollview;

	[SerializeField]
	private GameObject obj_DafaultTitle;

	[SerializeField]
	private GameObject obj_SurvivalTitle;

	[SerializeField]
	private UILabel PointLabel;

	[SerializeField]
	private UILabel PriceLabel;

	[SerializeField]
	private UITexture PriceIcon;

	[SerializeField]
	private GameObject SaveButtonBlock;

	[SerializeField]
	private TutorialUISkill TutorialUI;

	/// <summary>
	/// Created on the first Show and reused afterwards; OnClose relies on it existing.
	/// </summary>
	private SkillStatForm.SkillStatFormDataManager DataMgr;

	/// <summary>
	/// Read from system variables on every Show; LabelSetting uses both fields for the price label
	/// and icon.
	/// </summary>
	private int _CoinType;

	private int _Price;

	/// <summary>
	/// 0 means no skill slot is selected; 1 or 2 names the slot whose popup is open.
	/// </summary>
	private int _SelectIndex;

	public static bool IsAlive
	{
		get
		{
			return !(SkillStatForm.Instance == null);
		}
	}

	public override EFormType Type
	{
		get
		{
			return EFormType.SurvivalSkillForm;
		}
	}

	public override BaseForm.E_STYLE Style
	{
		get
		{
			return BaseForm.E_STYLE.NORMAL;
		}
	}

	private void Awake()
	{
		// Page buttons stay hidden until PageSetting decides which to show.
		for (int i = 0; i < this.PageInfoList.Count; i++)
		{
			NGUITools.SetActive(this.PageInfoList[i].Button, false);
		}
	}

	public override void Show()
	{
		base.Show();
		SkillStatForm.Instance = this;
		// Resetting to 1 makes each Show start on the first tab, since Refresh reads this shared
		// value.
		PresetDataHelper.TabNum = 1;
		this.SkillSelectAllDisable();
		this._CoinType = l_SystemVariable.GetData<int>("SaveCharacterstatCoinType");
		this._Price = l_SystemVariable.GetData<int>("SaveCharacterstatCoinCount");
		if (this.DataMgr == null)
		{
			this.DataMgr = new SkillStatForm.SkillStatFormDataManager();
			this.DataMgr.Parent = this;
		}
		// The tutorial path skips the server enter request and instead clears the current page.
		if (!this.TutorialUI.CheckTutorial())
		{
			this.DataMgr.RequestEnterSkillStatPage(true);
		}
		else
		{
			this.ResetForTutorial();
		}
	}

	public void ResetForTutorial()
	{
		PresetDataHelp.PresetDataHelper.ResetPageStat(SurvivalUtil.bInnerSurvival);
		// Init runs from the callback whether or not an exception is passed.
		SkillStatRpcRpcHelper.ClearSkillStatPage(Cache.Me.SelectPresetPage, delegate(Exception except)
		{
			this.Init();
		});
	}

	public void Init()
	{
		this.Refresh();
	}

	public void Refresh()
	{
		this.setting_SurvivalActive();
		this.TapSetting();
		this.PageSetting();
		this.LabelSetting();
		this.SkillIconSetting();
		// Uses the shared TabNum, so a page switch keeps the current tab.
		this.SetScrollview(PresetDataHelp.PresetDataHelper.TabNum);
	}

	private void setting_SurvivalActive()
	{
		this.obj_DafaultTitle.SetActive(!SurvivalUtil.bInnerSurvival);
		this.obj_SurvivalTitle.SetActive(SurvivalUtil.bInnerSurvival);
	}

	private void SkillIconSetting()
	{
		// Entries 0 and 1 fill the two slots; a null entry hides that slot's icon.
		vt_StatOption[] equipSkillInfo = PresetDataHelp.PresetDataHelper.GetEquipSkillInfo(SurvivalUtil.bInnerSurvival);
		this._SkillIconSetting(0, equipSkillInfo[0]);
		this._SkillIconSetting(1, equipSkillInfo[1]);
		AchievementUtil.UpdateEquipSkill();
	}

	private void _SkillIconSetting(int slotIndex, vt_StatOption vtOption)
	{
		// If a table lookup below fails, the slot keeps its previous texture or text.
		NGUITools.SetActive(this.SkillInfoList[slotIndex].Texture.gameObject, vtOption != null);
		if (vtOption != null)
		{
			l_StatType statType = l_StatType.List.Find((l_StatType x) => x.StatType == (int)vtOption.StatType);
			if (statType != null)
			{
				this.SkillInfoList[slotIndex].Texture.mainTexture = ResourceLoader.LoadType<Texture2D>(statType.AssetName, "image.assetbundle");
			}
			l_StatOption statOption = l_StatOption.List.Find((l_StatOption x) => x.StatType == vtOption.StatType && x.StatOptionLevel == vtOption.StatOptionLevel);
			if (statOption != null)
			{
				this.SkillInfoList[slotIndex].Num.text = string.Format("{0}", statOption.OptionValue);
			}
		}
	}

	private void LabelSetting()
	{
		this.PointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, new object[]
		{
			PresetDataHelp.PresetDataHelper.GetUseTotalSP(SurvivalUtil.bInnerSurvival),
			PresetDataHelp.PresetDataHelper.GetTotalSp(SurvivalUtil.bInnerSurvival)
		});
		this.PriceLabel.text = string.Format("{0}", this._Price);
		bool isEnough = UIHelp.UIHelper.IsEnoughGoods(this._CoinType, this._Price);
		this.PriceLabel.color = ((!isEnough) ? Color.red : Color.white);
		this.PriceIcon.mainTexture = UIHelp.UIHelper.GetGoodsTexture((ItemSubCategory)this._CoinType);
	}

	private void PageSetting()
	{
		int pageMax = l_SystemVariable.GetData<int>("StatPointPageMax");
		// Counts at least one page even when none are stored.
		int pageCount = (PresetDataHelp.PresetDataHelper.PageInfoList.Count != 0) ? PresetDataHelp.PresetDataHelper.PageInfoList.Count : 1;
		for (int i = 0; i < this.PageInfoList.Count; i++)
		{
			// One button past the owned pages is shown as "+", unless pageMax stops it. Example:
			// with 2 pages and pageMax 5, buttons 0 and 1 read "1" and "2", button 2 reads "+",
			// and 3 and 4 are hidden; with pageMax 2 no "+" appears.
			bool isShown = i <= pageCount && i < pageMax;
			NGUITools.SetActive(this.PageInfoList[i].Button, isShown);
			if (isShown)
			{
				NGUITools.SetActive(this.PageInfoList[i].SelectObj, (i == Cache.Me.SelectPresetPage) ? true : false);
				this.PageInfoList[i].Number.text = (i < pageCount) ? string.Format("{0}", i + 1) : "+";
			}
			// Listeners are wired even on hidden buttons; the parameter is the 0-based page index.
			UIEventListener listener = this.PageInfoList[i].Button.GetComponent<UIEventListener>();
			if (listener != null)
			{
				listener.parameter = i;
				listener.onClick = new UIEventListener.VoidDelegate(this.OnPageClick);
			}
		}
	}

	private void TapSetting()
	{
		int tabChildCount = PresetDataHelp.PresetDataHelper.GetTabChildCount(SurvivalUtil.bInnerSurvival);
		for (int i = 0; i < this.TabInfoList.Count; i++)
		{
			// Tab ids are 1-based, so tab i uses id i + 1 for its message, point count and click
			// parameter.
			bool isShown = i < tabChildCount;
			NGUITools.SetActive(this.TabInfoList[i].TabObj, isShown);
			if (isShown)
			{
				SkillTabMessage localSkillTabMessage = LocalSwitch.GetLocalSkillTabMessage(i + 1);
				this.TabInfoList[i].Title.text = localSkillTabMessage.TabName;
				this.TabInfoList[i].Count.text = PresetDataHelp.PresetDataHelper.GetUseSpCount(i + 1, SurvivalUtil.bInnerSurvival).ToString();
				UIEventListener listener = this.TabInfoList[i].TabObj.GetComponent<UIEventListener>();
				if (listener != null)
				{
					listener.parameter = i + 1;
					listener.onClick = new UIEventListener.VoidDelegate(this.OnTabClick);
				}
			}
		}
	}

	private void SetScrollview(int tabId = 1)
	{
		List<vt_StatOption> tabSkillPage = PresetDataHelp.PresetDataHelper.GetTabSkillPage(tabId, SurvivalUtil.bInnerSurvival);
		// The list always has 8 rows; row index 0 to 7 is passed as 1 to 8.
		int count = 8;
		this.Scrollview.Init(count, delegate(UIListItem item, int index)
		{
			if (index >= 0)
			{
				SkillDisplayListItem displayItem = item.Target.GetComponent<SkillDisplayListItem>();
				displayItem.SetData(tabSkillPage, index + 1);
			}
		}, null, null, true);
		// Runs after every list rebuild, so each tab click and refresh re-checks the tutorial.
		this.ShowTutorialDialog();
	}

	private void ShowTutorialDialog()
	{
		if (this.TutorialUI.CheckTutorial())
		{
			this.TutorialUI.SetForm(this);
			this.TutorialUI.Play();
		}
		else
		{
			QuestHelper.ShowQuestIndicator(base.gameObject, -1, -1);
		}
	}

	public override void OnClose()
	{
		base.OnClose();
		this.DataMgr.RequestEnterSkillStatPage(false);
		SkillStatForm.Instance = null;
	}

	private void SkillSelectSetting(int selectIndex)
	{
		for (int i = 0; i < this.SkillInfoList.Count; i++)
		{
			// List positions are 0-based and selectIndex is 1-based; a selectIndex of 0 selects
			// none.
			bool isSelected = i + 1 == selectIndex;
			if (this.SkillInfoList[i].Select.activeSelf != isSelected)
			{
				NGUITools.SetActive(this.SkillInfoList[i].Select, isSelected);
			}
		}
	}

	public void OnReset()
	{
		// When the two counts shown in PointLabel are equal, an error popup appears instead of the
		// reset popup.
		if (PresetDataHelp.PresetDataHelper.GetUseTotalSP(SurvivalUtil.bInnerSurvival) == PresetDataHelp.PresetDataHelper.GetTotalSp(SurvivalUtil.bInnerSurvival))
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.STATPOINT_RESET_ERR_MSG), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
		}
		else
		{
			UIManager.BaseScene.ShowPopUpType(EPopUpType.SkillPointResetPopup, null);
		}
	}

	public void OnTabClick(GameObject obj, object parm)
	{
		int tabId = (int)parm;
		PresetDataHelp.PresetDataHelper.TabNum = tabId;
		this.SetScrollview(tabId);
		// Any open detail popup is closed when the tab changes.
		if (SkillDetailPopup.IsAlive)
		{
			SkillDetailPopup.Instance.OnClose();
		}
	}

	private void OnPageClick(GameObject obj, object parm)
	{
		this._OnPageClick((int)parm);
	}

	private void _OnPageClick(int pageId)
	{
		// Indexes below the stored page count select a page; anything else, such as the "+"
		// button, opens the buy popup. With no stored pages, button 0 reads "1" but opens the buy
		// popup.
		if (pageId < PresetDataHelp.PresetDataHelper.PageInfoList.Count)
		{
			this.DataMgr.RequestSelectSkillStatPage(pageId);
		}
		else
		{
			this.BuyPage(pageId);
		}
	}

	private void BuyPage(int pageNum)
	{
		SkillPointBuyPopup skillPointBuyPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.SkillPointBuyPopup, null) as SkillPointBuyPopup;
		if (skillPointBuyPopup != null)
		{
			skillPointBuyPopup.Init(pageNum);
		}
	}

	public void OnClickSkill01()
	{
		this.OpenSKill(1);
	}

	public void OnClickSkill02()
	{
		this.OpenSKill(2);
	}

	private void OpenSKill(int index)
	{
		// Clicking the already selected slot only closes the settings popup and leaves
		// _SelectIndex unchanged.
		if (this._SelectIndex == index)
		{
			if (BattleReadySettingPopup.IsAlive)
			{
				BattleReadySettingPopup.Instance.OnClose();
			}
		}
		else
		{
			this._SelectIndex = index;
			this.SkillSelectSetting(this._SelectIndex);
			// An open popup is re-initialised for the new slot instead of opening a second one.
			if (!BattleReadySettingPopup.IsAlive)
			{
				BattleReadySettingPopup battleReadySettingPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.BattleReadySettingPopup, null) as BattleReadySettingPopup;
				if (battleReadySettingPopup != null)
				{
					// SkillSelectAllDisable is handed to the popup as a callback that clears the
					// slot highlight.
					battleReadySettingPopup.Init(index, BattleReadySettingPopup.ePos.Skill, null, new Action(this.SkillSelectAllDisable));
				}
			}
			else
			{
				BattleReadySettingPopup.Instance.Init(index, BattleReadySettingPopup.ePos.Skill, null, new Action(this.SkillSelectAllDisable));
			}
		}
	}

	public void SkillSelectAllDisable()
	{
		this._SelectIndex = 0;
		for (int i = 0; i < this.SkillInfoList.Count; i++)
		{
			if (this.SkillInfoList[i].Select.activeSelf)
			{
				NGUITools.SetActive(this.SkillInfoList[i].Select, false);
			}
		}
	}

	[Serializable]
	private class TabInfo
	{
		public UILabel Title;

		public UILabel Count;

		public GameObject TabObj;

		public GameObject OnObj;

		public GameObject OffObj;
	}

	/// <summary>
	/// Wraps the server calls; Parent must be set before either request runs, because both
	/// callbacks call back into it.
	/// </summary>
	private class SkillStatFormDataManager
	{
		internal SkillStatForm Parent;

		internal void RequestEnterSkillStatPage(bool init = true)
		{
			// In survival mode the skill page is fetched instead of entering the stat page; in
			// both branches the callback ignores its result and any exception, and calls Init only
			// when init is true.
			if (SurvivalUtil.bInnerSurvival)
			{
				SurvivalLobbyRpcHelper.GetSkillPage(delegate(SkillPage r)
				{
					if (init)
					{
						this.Parent.Init();
					}
				});
			}
			else
			{
				SkillStatRpcRpcHelper.EnterSkillStatPage(delegate(SkillBook result, Exception callback)
				{
					if (init)
					{
						this.Parent.Init();
					}
				});
			}
		}

		internal void RequestSelectSkillStatPage(int page)
		{
			// Refresh runs as the completion callback, after the helper has switched to the page.
			PresetDataHelp.PresetDataHelper.RefreshPrestPage(page, new Action(this.Parent.Refresh));
		}
	}

	[Serializable]
	private struct PageInfo
	{
		public GameObject Button;

		public UISprite Sprite;

		public GameObject SelectObj;

		public UILabel Number;
	}

	[Serializable]
	private struct SkillInfo
	{
		public UITexture Texture;

		public UILabel Num;

		public GameObject Select;
	}
}
