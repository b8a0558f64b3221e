/*
 * Keeps an editable per-page copy of the player's stat option data in static state, grouped into
 * tabs. InitStatData builds one PageInfo per cached page with a level-0 entry for each stat group
 * row. RefreshStatData then copies levels and slots from the cache for the page at SelectPage, and
 * nearly every other method reads or edits that selected page. SetBackupData snapshots the page so
 * IsDiffrentData can detect edits and SetResetOriginalData can undo them, while SetSkillBookData
 * writes the edited page back into the cache. SP usage is summed from the per-level costs in the
 * l_StatOption table.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;
using System;


namespace StatDataHelp
{
	/// <summary>
	/// Holds one page's stat options; each TabInfo ties one option to the tab it is listed under.
	/// </summary>
	public class PageInfo
	{
		public int PageNum;
		public List<TabInfo> TabinfoList = new List<TabInfo>();


		public List<TabInfo> GetTabList(int tabId)
		{
			List<TabInfo> infoList = TabinfoList.FindAll(x=> x.tabIndex == tabId);

			return infoList;
		}

		/// <summary>
		/// Collects one tab's options in list order; an unknown tab gives an empty list.
		/// </summary>
		public List<vt_StatOption> GetTab_StatOptionList(int tabId)
		{
			List<vt_StatOption> optionList = new List<vt_StatOption>();

			List<TabInfo> infoList = TabinfoList.FindAll(x=> x.tabIndex == tabId);

			if(infoList != null)
			{
				for(int i=0; i<infoList.Count; i++)
				{
					optionList.Add(infoList[i].vtOption);
				}
			}

			return optionList;
		}

		/// <summary>
		/// Scans every entry and keeps the last match, returning the stored object itself so
		/// callers can edit it in place. When no entry has the type, a new default vt_StatOption is
		/// returned, and changes to it reach no page.
		/// </summary>
		public vt_StatOption GetStatOption(StatOption option)
		{
			vt_StatOption findOption = new vt_StatOption();

			for(int i=0; i<TabinfoList.Count; i++)
			{
				if(TabinfoList[i].vtOption.StatType == option)
				{
					findOption = TabinfoList[i].vtOption;
				}
			}

			return findOption;
		}

		public List<vt_StatOption> GetAllStatOptionList()
		{
			List<vt_StatOption> vtOption = new List<vt_StatOption>();
			for(int i=0; i<TabinfoList.Count; i++)
			{
				vtOption.Add(TabinfoList[i].vtOption);
			}

			return vtOption;
		}

		/// <summary>
		/// Counts distinct tab indexes, e.g. entries on tabs 1, 1 and 2 give 2.
		/// </summary>
		public int GetTabCount()
		{
			List<int> countNum = new List<int>();

			for(int i=0; i<TabinfoList.Count; i++)
			{
				if(!countNum.Contains(TabinfoList[i].tabIndex))
				{
					countNum.Add(TabinfoList[i].tabIndex);
				}
			}

			return countNum.Count;
		}
	}


	public class TabInfo
	{
		public int tabIndex;
		public vt_StatOption vtOption;
	}


	public class StatDataHelper
	{
		/// <summary>
		/// Scale for Percent and DecimalPointPercent units in GetOptionValue.
		/// </summary>
		private const float cPer = 0.001f;
		public static List<PageInfo> PageInfoList = new List<PageInfo>();
		/// <summary>
		/// Snapshot of the selected page taken by SetBackupData.
		/// </summary>
		private static List<TabInfo> BackupData = new List<TabInfo>();
		/// <summary>
		/// Index into PageInfoList used by most methods; it must be in range before they are
		/// called.
		/// </summary>
		public static int SelectPage = 0;
		public static int TabNum = 1;


		public static PageInfo GetSelectPageInfo()
		{
			return PageInfoList[SelectPage];
		}

		public static int GetTabChildCount()
		{
			return PageInfoList [SelectPage].GetTabCount();
		}


		public static void SetSkillBookData()
		{
			Cache.Me.SkillBookInfo.Pages[SelectPage] = GetSkillPage();
		}

		/// <summary>
		/// Builds a SkillPage whose Skills list holds the selected page's own vt_StatOption
		/// objects, in TabinfoList order.
		/// </summary>
		public static SkillPage GetSkillPage()
		{
			SkillPage page = new SkillPage ();
			List<vt_StatOption> option = PageInfoList [SelectPage].GetAllStatOptionList ();
			page.Skills = option;

			return page;
		}

		public static List<vt_StatOption> GetTabSkillPage(int tabid)
		{
			List<vt_StatOption> option = PageInfoList [SelectPage].GetTab_StatOptionList(tabid);

			return option;
		}

		/// <summary>
		/// Remaining points: the cache's SkillPoints minus what the selected page's levels cost.
		/// </summary>
		public static int GetTotalSP ()
		{
			int total = Cache.Me.SkillBookInfo.SkillPoints - GetAllUseSpCount ();

			return total;
		}

		/// <summary>
		/// For each option above level 0, adds the NeedSp of every table row of that type whose
		/// level is at or below the current one. For example, rows costing 1, 2 and 3 for levels 1
		/// to 3 give 3 at level 2.
		/// </summary>
		public static int GetAllUseSpCount()
		{
			int use = 0;

			var page = GetSkillPage();
			for(int i=0; i<page.Skills.Count; i++)
			{
				if(page.Skills[i].StatOptionLevel > 0)
				{
					List<l_StatOption> statList = l_StatOption.List.FindAll(x=> x.StatType == page.Skills[i].StatType);
					if(statList != null)
					{
						statList.Sort((a,b)=> 
							{
								return a.StatOptionLevel.CompareTo(b.StatOptionLevel);
							});

						for(int j=0; j<statList.Count; j++)
						{
							if(statList[j].StatOptionLevel <= page.Skills[i].StatOptionLevel)
							{
								use += statList[j].NeedSp;
							}
						}
					}					
				}
			}

			return use;
		}

		/// <summary>
		/// Same cost sum as GetAllUseSpCount, limited to one tab of the selected page.
		/// </summary>
		public static int GetUseSpCount(int tabId)
		{
			int use = 0;

			var page = PageInfoList[SelectPage].GetTab_StatOptionList(tabId);

			if(page != null)
			{
				for(int i=0; i<page.Count; i++)
				{
					if(page[i].StatOptionLevel > 0)
					{
						List<l_StatOption> statList = l_StatOption.List.FindAll(x=> x.StatType == page[i].StatType);
						if(statList != null)
						{
							statList.Sort((a,b)=> 
								{
									return a.StatOptionLevel.CompareTo(b.StatOptionLevel);
								});

							for(int j=0; j<statList.Count; j++)
							{
								if(statList[j].StatOptionLevel <= page[i].StatOptionLevel)
								{
									use += statList[j].NeedSp;
								}
							}
						}					
					}
				}
			}

			return use;
		}
			

		/// <summary>
		/// Every page gets entries in l_StatOptionGroup order with level and slot 0, but only the
		/// selected page is then loaded from the cache.
		/// </summary>
		public static void InitStatData()
		{
			PageInfoList = new List<PageInfo> ();

			for(int i=0; i<Cache.Me.SkillBookInfo.Pages.Count; i++)
			{
				PageInfo info = new PageInfo ();
				info.PageNum = i;
				info.TabinfoList = new List<TabInfo>();
				PageInfoList.Add(info);
			}

			for(int i=0; i<PageInfoList.Count; i++)
			{
				int statTab;
				for(int j=0; j<l_StatOptionGroup.List.Count; j++)
				{
					statTab = l_StatOptionGroup.List[j].Tab;

					var option = SetStatOptionData((StatOption)l_StatOptionGroup.List[j].StatType , 0, 0);
					var tabInfo = SetTabInfo (statTab, option);
					PageInfoList [i].TabinfoList.Add (tabInfo);
				}
			}

			RefreshStatData();
		}

		/// <summary>
		/// Does nothing when SelectPage is out of range or the cached page has no skills; entries
		/// the cache lacks keep their current values.
		/// </summary>
		public static void RefreshStatData()
		{
			if (PageInfoList.Count > SelectPage) {
				
				SkillPage page = Cache.Me.SkillBookInfo.Pages[SelectPage];

				if(page.Skills == null)
					return;
				
				for(int i=0; i<PageInfoList[SelectPage].TabinfoList.Count; i++)
				{
					var optionList = page.Skills.Find(x=> x.StatType == PageInfoList[SelectPage].TabinfoList[i].vtOption.StatType);
					if(optionList != null)
					{
						PageInfoList[SelectPage].TabinfoList[i].vtOption.StatOptionLevel = optionList.StatOptionLevel;
						PageInfoList[SelectPage].TabinfoList[i].vtOption.Equipped = optionList.Equipped;
					}
				}
			}
		}


		/// <summary>
		/// Zeroes the level and slot of every entry on the selected page without touching the
		/// cache.
		/// </summary>
		public static void ResetPageStat()
		{
			if (PageInfoList.Count > SelectPage) 
			{				
				for(int i=0; i<PageInfoList[SelectPage].TabinfoList.Count; i++)
				{
					PageInfoList[SelectPage].TabinfoList[i].vtOption.StatOptionLevel = 0;
					PageInfoList[SelectPage].TabinfoList[i].vtOption.Equipped = 0;
				}
			}
		}

		/// <summary>
		/// Takes the level of the row with the highest Id for the type, so at least one table row
		/// must exist for it.
		/// </summary>
		public static int GetStatOptionMaxLevel(StatOption option)
		{
			List<l_StatOption> list = l_StatOption.List.FindAll(x => x.StatType == option);
			list.Sort((a,b)=> 
				{
					return a.Id.CompareTo(b.Id);
				});

			int lastLevel = list[list.Count -1].StatOptionLevel;

			return lastLevel;
		}

		/// <summary>
		/// Slot 0 gets the option equipped as 1 and slot 1 the one equipped as 2; a slot with no
		/// match stays null.
		/// </summary>
		public static vt_StatOption[] GetEquipSkillInfo()
		{
			vt_StatOption[] equipSkill = new vt_StatOption[2];

			var page = GetSkillPage ();

			var skill = page.Skills.Find (x => x.Equipped == 1);
			if (skill != null) {
				equipSkill [0] = skill;
			}

			var skill2 = page.Skills.Find (x => x.Equipped == 2);
			if (skill2 != null) {
				equipSkill [1] = skill2;
			}

			return equipSkill;
		}


		public static void SetLevelData(StatOption statType, int level)
		{
			PageInfoList [SelectPage].GetStatOption (statType).StatOptionLevel = level;
		}

		public static vt_StatOption GetStatData(StatOption statType)
		{			
			return  PageInfoList [SelectPage].GetStatOption (statType);
		}


		public static bool IsAlreadyEquipped(StatOption statType)
		{
			bool isEquip = false;
			isEquip = (PageInfoList [SelectPage].GetStatOption (statType).Equipped != 0)? true : false;

			return isEquip;
		}


		public static bool IsAlreadyEquipped(StatOption statType, int equip)
		{
			bool isEquip = false;
			isEquip = (PageInfoList [SelectPage].GetStatOption (statType).Equipped != equip)? false : true;

			return isEquip;
		}

		/// <summary>
		/// First clears any option already in the same slot, so the slot ends up holding only
		/// statType.
		/// </summary>
		public static void SetEquipData(StatOption statType, int equip)
		{
			for(int i=0; i<PageInfoList [SelectPage].TabinfoList.Count; i++)
			{
				if(PageInfoList [SelectPage].TabinfoList[i].vtOption.Equipped == equip)
				{
					PageInfoList [SelectPage].TabinfoList[i].vtOption.Equipped = 0;
				}
			}

			PageInfoList [SelectPage].GetStatOption (statType).Equipped = equip;
		}


		/// <summary>
		/// Copies each entry into a new vt_StatOption so later edits to the page leave the backup
		/// unchanged; IsDiffrentData relies on the backup keeping the same order.
		/// </summary>
		public static void SetBackupData()
		{
			BackupData = new List<TabInfo> ();

			for(int i=0; i<PageInfoList[SelectPage].TabinfoList.Count; i++)
			{
				var option = SetStatOptionData (PageInfoList [SelectPage].TabinfoList [i].vtOption.StatType, PageInfoList [SelectPage].TabinfoList [i].vtOption.StatOptionLevel, PageInfoList [SelectPage].TabinfoList [i].vtOption.Equipped);
				var info = SetTabInfo (PageInfoList [SelectPage].TabinfoList [i].tabIndex, option);

				BackupData.Add (info);
			}
		}


		public static void SetResetOriginalData()
		{
			// Puts the backup list itself in place of the page's list.
			PageInfoList [SelectPage].TabinfoList = BackupData;
		}


		/// <summary>
		/// Compares entries at the same index for a level or slot change and stops at the first
		/// difference.
		/// </summary>
		public static bool IsDiffrentData()
		{
			bool result = false;

			for(int i=0; i<PageInfoList[SelectPage].GetAllStatOptionList().Count; i++)
			{
				var pageData = PageInfoList[SelectPage].GetAllStatOptionList()[i];
				var backData = BackupData[i].vtOption;

				if(pageData.StatOptionLevel != backData.StatOptionLevel ||
					pageData.Equipped != backData.Equipped)
				{
					result = true;
					break;
				}
			}

			return result;
		}

		public static void ShowSavePopup(System.Action callback)
		{
			var popup = UIManager.BaseScene.ShowResourcePopUp (EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

			popup.SetTitleLabel ( UIHelper.GetLocalSwitchUI ( UI_MESSAGE.NoResourcesPopup_01 ) );
			popup.SetLabeStyle ( E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI ( UI_MESSAGE.NotSavedStatOption ) );
			// The OK/close action restores the backup before running the callback.
			popup.SetButtonStyle( E_BUTTONSTYLE.BUTTON_OKCLOSE, () => {
				ResetAndCallback(callback);
			}, null);
		}


		static void ResetAndCallback(System.Action callback)
		{
			SetResetOriginalData();

			if(callback != null)
			{
				callback();
			}
		}

		static vt_StatOption SetStatOptionData(StatOption type, int level, int equipped)
		{
			vt_StatOption option = new vt_StatOption ();
			option.StatType = type;
			option.StatOptionLevel = level;
			option.Equipped = equipped;

			return option;
		}


		static TabInfo SetTabInfo(int tabId, vt_StatOption statOption) 
		{
			TabInfo info = new TabInfo();
			info.tabIndex = tabId;
			info.vtOption = statOption;

			return info;
		}


		/// <summary>
		/// Fixed units return the value as is, while Percent and DecimalPointPercent multiply by
		/// 0.001, e.g. 150 becomes 0.15. Any other unit type gives 0.
		/// </summary>
		public static float GetOptionValue(StatOption option, int value)
		{
			var statType = l_StatType.List.Find (x => x.StatType == (int)option);

			float optionValue = 0;

			switch((StatOptionType)statType.UnitType)
			{
			case StatOptionType.Fixed:
				optionValue = value;
				break;
			case StatOptionType.Percent:
			case StatOptionType.DecimalPointPercent:
				optionValue = value * cPer;
				break;
			}

			return optionValue;
		}


		/// <summary>
		/// An empty txt shows the default completion message; without a callback, the open
		/// SkillStatForm is refreshed instead.
		/// </summary>
		public static void RefreshToast(string txt = "" , System.Action callback = null)
		{
			string message;
			if(txt == string.Empty)
			{
				message = LocalSwitch.GetLocalSystemMassage (SYSTEM_MESSAGE.SKILLBOOK_SETTING_COMPLETE);
			}
			else
			{
				message = txt;
			}

			SimpleToastPopup.CreateSimpleToastPopup(message, EndToast);

			if(callback == null)
			{
				if(SkillStatForm.IsAlive)
				{
					SkillStatForm.Instance.Refresh ();
				}
			}
			else
			{
				callback();
			}
		}


		/// <summary>
		/// During a tutorial, tells the current tutorial UI that the toast has closed.
		/// </summary>
		public static void EndToast()
		{
			if (Singleton<TutorialManager>.Instance.IsPlaying) 
			{
				Singleton<TutorialManager>.Instance.CurrentTutorialUIBase.CloseToast = true;
			}
		}
	}
}
