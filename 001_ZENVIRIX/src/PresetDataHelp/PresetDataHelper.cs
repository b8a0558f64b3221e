/*
 * Keeps a working copy of stat-option presets that the stat screens edit. PageInfoList has one
 * PageInfo per skill book page, and PageInfoSurvival is a single page for survival mode. Most
 * public methods take bSurvival to choose between them, and normal mode indexes by
 * Cache.Me.SelectPresetPage. InitStatData or InitSurvivalStatData must run first: they build
 * zero-level entries per l_StatOptionGroup row and copy levels and slots from the cached book. SP
 * costs come from the l_StatOption table, SetSkillBookData writes edits back to the cache, and
 * item ids are mapped to costume preset pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PresetDataHelp
{
    public class PresetDataHelper
    {
        /// <summary>
        /// Rebuilt by InitStatData. Cache.Me.SelectPresetPage must stay below Count, or the list
        /// indexer throws.
        /// </summary>
        public static List<PageInfo> PageInfoList = new List<PageInfo>();
        public static PageInfo PageInfoSurvival = new PageInfo();
        private static List<TabInfo> BackupData = new List<TabInfo>();
        /// <summary>
        /// Maps an item id to a costume preset page id. RefreshPresetDic fills it and
        /// GetPresetPageNum reads it.
        /// </summary>
        private static Dictionary<long, long> PlayerCostumeDic = new Dictionary<long, long>();

        public static int TabNum = 1;
        /// <summary>
        /// Scale for unit types 1 and 2 in GetOptionValue: a stored 1500 becomes 1.5.
        /// </summary>
        private const float cPer = 0.001f;

        public static PageInfo GetSelectPageInfo(bool bSurvival)
        {
            if (bSurvival)
            {
                return PageInfoSurvival;
            }
            else
            {    
                // There is no bounds check here, unlike RefreshStatData. An index past the list
                // throws.
                return PageInfoList[Cache.Me.SelectPresetPage];
            }
        }


        public static int GetTabChildCount(bool bSurvival)
        {
            if (bSurvival)
            {
                return PageInfoSurvival.GetTabCount();
            }

            return PageInfoList[Cache.Me.SelectPresetPage].GetTabCount();
        }

        /// <summary>
        /// Writes the edited working page back into the cache. Survival replaces SurvivalSkillPage;
        /// otherwise the selected slot of SkillBookInfo.Pages is replaced.
        /// </summary>
        public static void SetSkillBookData(bool bSurvival)
        {
            if (bSurvival)
            {
                Cache.Me.SurvivalSkillPage = GetSkillPage(bSurvival);
            }
            else
            {
                Cache.Me.SkillBookInfo.Pages[Cache.Me.SelectPresetPage] = GetSkillPage(bSurvival);
            }

        }

        /// <summary>
        /// Wraps the page's option list from all tabs in a new SkillPage. SetSkillBookData,
        /// GetAllUseSpCount and GetEquipSkillInfo read the working data through this method, not
        /// the cached book.
        /// </summary>
        public static SkillPage GetSkillPage(bool bSurvival)
        {
           SkillPage page = new SkillPage();
           List<vt_StatOption> allSkillData = null;
           if (bSurvival)
           {
               allSkillData = PageInfoSurvival.GetAllStatOptionList();
           }
           else
           {
               allSkillData = PageInfoList[Cache.Me.SelectPresetPage].GetAllStatOptionList();
           }

           page.Skills = allSkillData;

           return page;
        }

        public static List<vt_StatOption> GetTabSkillPage(int tabid, bool bSurvival)
        {
            List<vt_StatOption> pageList = null;
            if (bSurvival)
            {
                pageList = PageInfoSurvival.GetTab_StatOptionList(tabid);
            }
            else
            {
                pageList = PageInfoList[Cache.Me.SelectPresetPage].GetTab_StatOptionList(tabid);
            }

            return pageList;
        }

        /// <summary>
        /// Survival points are derived from tables by getSurvivalStatPoint, while normal mode uses
        /// the cached SkillPoints.
        /// </summary>
        public static int GetTotalSp(bool bSurvival)
        {
            if (bSurvival)
            {
                return getSurvivalStatPoint();
            }

            return Cache.Me.SkillBookInfo.SkillPoints;
        }

        /// <summary>
        /// Returns the points still available, not the points spent. For example, 20 total with 6
        /// already spent gives 14.
        /// </summary>
        public static int GetUseTotalSP(bool bSurvival)
        {
            int total = GetTotalSp(bSurvival);
            int result = total - GetAllUseSpCount(bSurvival);
            return result;
        }

        /// <summary>
        /// Adds the NeedSp of every l_StatOption row for the type at or below each option's current
        /// level, so a level costs the whole path up to it. Example: a stat at level 3 whose rows
        /// for levels 1 to 5 need 1, 2, 3, 4 and 5 SP costs 1+2+3 = 6. Options at level 0 cost
        /// nothing, and two rows at the same level are both added.
        /// </summary>
        public static int GetAllUseSpCount(bool bSurvival)
        {
            int useSp = 0;
            SkillPage data = GetSkillPage(bSurvival);
            for (int i = 0; i < data.Skills.Count; i++)
            {
                if (data.Skills[i].StatOptionLevel > 0)
                {
                    List<l_StatOption> page = l_StatOption.List.FindAll(
                        x => x.StatType == data.Skills[i].StatType);

                    if (page != null)
                    {
                        // The sort does not change the sum, because every row at or below the
                        // level is added whatever its position.
                        page.Sort((a, b) => a.StatOptionLevel.CompareTo(b.StatOptionLevel));
                        for (int k = 0; k < page.Count; k++)
                        {
                            if (page[k].StatOptionLevel <= data.Skills[i].StatOptionLevel)
                            {
                                useSp += page[k].NeedSp;
                            }
                        }
                    }
                }
            }

            return useSp;
        }


        public static int GetUseSpCount(int tabId, bool bSurvival)
        {
            // Applies the same cost rule as GetAllUseSpCount, limited to one tab of the chosen
            // page.
            List<vt_StatOption> data = GetSelectPageInfo(bSurvival).GetTab_StatOptionList(tabId);
            return GetUseSpCount(data);
        }

        /// <summary>
        /// A null list gives 0.
        /// </summary>
        public static int GetUseSpCount(List<vt_StatOption> page) 
        {
            int useSp = 0;
            if (page != null)
            {
                for (int i = 0; i < page.Count; i++)
                {
                    if (page[i].StatOptionLevel > 0)
                    {
                        List<l_StatOption> pageData = l_StatOption.List.FindAll(
                            x => x.StatType == page[i].StatType);

                        if (pageData != null)
                        {
                            pageData.Sort((a, b) => a.StatOptionLevel.CompareTo(b.StatOptionLevel));
                            for (int k = 0; k < pageData.Count; k++)
                            {
                                if (pageData[k].StatOptionLevel <= page[i].StatOptionLevel)
                                {
                                    useSp += pageData[k].NeedSp;
                                }
                            }
                        }
                    }
                }
            }
            return useSp;
        }

        /// <summary>
        /// Keeps options with a level above 0 whose StatType belongs to an l_StatOptionGroup row of
        /// tabId. The result keeps the order of statOptionList.
        /// </summary>
        public static System.Collections.Generic.List<vt_StatOption> GetUseStatOptionList(System.Collections.Generic.List<vt_StatOption> statOptionList, int tabId)
        {
            System.Collections.Generic.List<vt_StatOption> list = new System.Collections.Generic.List<vt_StatOption>();
            System.Collections.Generic.List<vt_StatOption> useSkills = statOptionList.FindAll(x => x.StatOptionLevel > 0);
            System.Collections.Generic.List<l_StatOptionGroup> currentTabSkills = l_StatOptionGroup.List.FindAll(x => x.Tab == tabId);

            for (int i = 0; i < useSkills.Count; i++)
            {
                for (int k = 0; k < currentTabSkills.Count; k++)
                {
                    if ((int)useSkills[i].StatType == currentTabSkills[k].StatType)
                    {
                        list.Add(useSkills[i]);
                        // Stops at the first matching group row, so a stat listed twice for the
                        // tab is still added only once.
                        break;
                    }
                }
            }

            return list;
        }

        public static void InitStatData()
        {
            initDefaultStatData();
        }

        public static void InitSurvivalStatData()
        {
            initSurvivalStatData();
        }

        /// <summary>
        /// Builds every page from scratch with level 0 and slot 0. Only the selected page then
        /// receives cached levels through RefreshStatData; the other pages keep zeros.
        /// </summary>
        private static void initDefaultStatData()
        {
            PageInfoList = new List<PageInfo>();

            for (int i = 0; i < Cache.Me.SkillBookInfo.Pages.Count; i++)
            {
                PageInfo page = new PageInfo();
                page.PageNum = i;
                page.TabinfoList = new List<TabInfo>();
                PageInfoList.Add(page);
            }

            int currentTab = 0;
            for (int k = 0; k < PageInfoList.Count; k++)
            {
                for (int j = 0; j < l_StatOptionGroup.List.Count; j++)
                {
                    // Each entry takes its tab id from its group row, so TabinfoList follows the
                    // order of l_StatOptionGroup.List.
                    currentTab = l_StatOptionGroup.List[j].Tab;

                    vt_StatOption option = SetStatOptionData((StatOption)l_StatOptionGroup.List[j].StatType, 0, 0);
                    TabInfo info = SetTabInfo(currentTab, option);
                    PageInfoList[k].TabinfoList.Add(info);
                }
            }

            // Must follow page creation, so that there are entries for the cached levels to be
            // copied into.
            RefreshStatData();
        }

        /// <summary>
        /// Does what initDefaultStatData does, but for the single survival page, whose levels come
        /// from Cache.Me.SurvivalSkillPage.
        /// </summary>
        private static void initSurvivalStatData()
        {
            PageInfoSurvival = new PageInfo();
            PageInfoSurvival.PageNum = 0;
            PageInfoSurvival.TabinfoList = new List<TabInfo>();

            int currentTab = 0;
            int length = l_StatOptionGroup.List.Count;
            for (int j = 0; j < length; j++)
            {
                currentTab = l_StatOptionGroup.List[j].Tab;

                vt_StatOption option = SetStatOptionData((StatOption)l_StatOptionGroup.List[j].StatType, 0, 0);
                TabInfo info = SetTabInfo(currentTab, option);
                PageInfoSurvival.TabinfoList.Add(info);
            }

            RefreshSurvivalStatData();
        }


        //페이지 불러오기
        public static void RefreshPrestPage(int page, Action endCallback)
        {
            // Passes the page index to SkillStatRpcRpcHelper.SelectSkillStatPage. The callback's
            // argument is ignored, and endCallback, when given, runs once that callback fires.
            SkillStatRpcRpcHelper.SelectSkillStatPage(
                page,
                callback =>
                {
                    if (endCallback != null)
                    {
                        endCallback();
                    }
                }
                );
        }

        /// <summary>
        /// Rebuilds the item-to-page map from every entry of Cache.Me.ListPlayerCostume, using
        /// fourteen item slots per entry.
        /// </summary>
        public static void RefreshPresetDic()
        {
            if (PlayerCostumeDic == null)
            {
                PlayerCostumeDic = new Dictionary<long, long>();
            }
            // Clearing first means items that are no longer in any costume stop mapping to a page.
            PlayerCostumeDic.Clear();
            for (int i = 0; i < Cache.Me.ListPlayerCostume.Count; i++)
            {
                vt_PlayerCostume current = Cache.Me.ListPlayerCostume[i];

                SetPresetDictionary(current.Helmet, current.PageId);
                SetPresetDictionary(current.Chest, current.PageId);
                SetPresetDictionary(current.Arms, current.PageId);
                SetPresetDictionary(current.Boots, current.PageId);
                SetPresetDictionary(current.Weapon, current.PageId);
                SetPresetDictionary(current.Accessory, current.PageId);
                SetPresetDictionary(current.Vehicle, current.PageId);
                SetPresetDictionary(current.MonsterCard, current.PageId);
                SetPresetDictionary(current.ActionItem1, current.PageId);
                SetPresetDictionary(current.ActionItem2, current.PageId);
                SetPresetDictionary(current.CostumeHelmet, current.PageId);
                SetPresetDictionary(current.CostumeChest, current.PageId);
                SetPresetDictionary(current.CostumeArms, current.PageId);
                SetPresetDictionary(current.CostumeBoots, current.PageId);
            }
        }

        /// <summary>
        /// Builds the look from the selected costume, owned items and player, stores it in
        /// Cache.Practice.SavedLook, and applies it to the model. The manual variant below applies
        /// a look without storing it.
        /// </summary>
        public static void RefreshEquipItem()
        {
            PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook(
                Cache.Me.SelectedPlayerCostume,
                Cache.Me.ListPlayerItem,
                Cache.Me.SelectedPlayer);

            Cache.Practice.SavedLook = playerLook;
            RefreshEquipModel(playerLook);
        }

        public static void RefreshEquipItem_Manual(System.Collections.Generic.List<vt_PlayerItem> equipList)
        {
            PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook_Manual(
                Cache.Me.SelectedPlayer,
                Cache.Me.SelectedPlayerCostume,
                equipList);

            RefreshEquipModel(playerLook);
        }

        /// <summary>
        /// Applies both body parts and vehicle from one NetLookInfo built with the selected
        /// player's body type.
        /// </summary>
        public static void RefreshEquipModel(PlayerLook playerLook)
        {
            NetLookInfo LookInfo
                = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, playerLook);
            ModelManager.Instance.ChangeMyPartWithCostume(LookInfo);
            ModelManager.Instance.ChangeMyVechicleWithCostume(LookInfo);
        }

        /// <summary>
        /// Copies level and slot from the cached book page into working entries with the same
        /// StatType. Entries with no match in the cache keep their current values. Nothing changes
        /// if the selected index is past the list or the cached page has no Skills.
        /// </summary>
        public static void RefreshStatData()
        {
            if (PageInfoList.Count > Cache.Me.SelectPresetPage)
            {
                SkillPage data = Cache.Me.SkillBookInfo.Pages[Cache.Me.SelectPresetPage];
                if (data.Skills == null)
                {
                    return;
                }

                for (int i = 0; i < PageInfoList[Cache.Me.SelectPresetPage].TabinfoList.Count; i++)
                {
                    vt_StatOption current =
                        data.Skills.Find(x => x.StatType == PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.StatType);

                    if (current != null)
                    {
                        PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.StatOptionLevel = current.StatOptionLevel;
                        PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.Equipped = current.Equipped;
                    }
                }
            }
        }

        /// <summary>
        /// Survival version of RefreshStatData. A null cached page or a null skill list leaves the
        /// working data unchanged.
        /// </summary>
        public static void RefreshSurvivalStatData()
        {
            SkillPage data = Cache.Me.SurvivalSkillPage;
            if (data == null || data.Skills == null)
            {
                return;
            }

            int length = PageInfoSurvival.TabinfoList.Count;
            for (int i = 0; i < length; i++)
            {
                vt_StatOption current =
                    data.Skills.Find(x => x.StatType == PageInfoSurvival.TabinfoList[i].vtOption.StatType);

                if (current != null)
                {
                    PageInfoSurvival.TabinfoList[i].vtOption.StatOptionLevel = current.StatOptionLevel;
                    PageInfoSurvival.TabinfoList[i].vtOption.Equipped = current.Equipped;
                }
            }
        }

        /// <summary>
        /// Zeros the level and slot of every entry on the chosen page without touching the cache.
        /// The cache changes only when SetSkillBookData runs.
        /// </summary>
        public static void ResetPageStat(bool bSurvival)
        {
            if (bSurvival)
            {
                int length = PageInfoSurvival.TabinfoList.Count;
                for (int i = 0; i < length; i++)
                {
                    PageInfoSurvival.TabinfoList[i].vtOption.StatOptionLevel = 0;
                    PageInfoSurvival.TabinfoList[i].vtOption.Equipped = 0;
                }
            }
            else
            {
                if (PageInfoList.Count > Cache.Me.SelectPresetPage)
                {
                    for (int i = 0; i < PageInfoList[Cache.Me.SelectPresetPage].TabinfoList.Count; i++)
                    {
                        PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.StatOptionLevel = 0;
                        PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.Equipped = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the matching rows by Id and returns the level of the last one, so the result is
        /// the level of the highest-Id row. If no row matches, the index becomes -1 and the list
        /// indexer throws.
        /// </summary>
        public static int GetStatOptionMaxLevel(StatOption option)
        {
            System.Collections.Generic.List<l_StatOption> result = l_StatOption.List.FindAll(
                x => x.StatType == option);

            result.Sort((a, b) => a.Id.CompareTo(b.Id));

            int max = result[result.Count - 1].StatOptionLevel;
            return max;
        }

        // 현재 페이지에서 장비 되어 있는 타입 찾기
        public static vt_StatOption[] GetEquipSkillInfo(bool bSurvival = false)
        {
            // Slot 1 goes to index 0 and slot 2 to index 1. A slot with no equipped option stays
            // null, and only the first option found per slot is used.
            vt_StatOption[] result = new vt_StatOption[2];
            SkillPage data = GetSkillPage(bSurvival);

            vt_StatOption slot1 = data.Skills.Find(x => x.Equipped == 1);
            if (slot1 != null)
            {
                result[0] = slot1;
            }

            vt_StatOption slot2 = data.Skills.Find(x => x.Equipped == 2);
            if (slot2 != null)
            {
                result[1] = slot2;
            }

            return result;
        }

        /// <summary>
        /// Changes only the working entry; no SP limit is checked here.
        /// </summary>
        public static void SetLevelData(StatOption statType, int level, bool bSurvival)
        {
            if (bSurvival)
            {
                PageInfoSurvival.GetStatOption(statType).StatOptionLevel = level;
            }
            else
            {
                PageInfoList[Cache.Me.SelectPresetPage].GetStatOption(statType).StatOptionLevel = level;
            }
        }

        public static vt_StatOption GetStatData(StatOption statType, bool bSurvival)
        {
            if (bSurvival)
            {
                return PageInfoSurvival.GetStatOption(statType);
            }

            return PageInfoList[Cache.Me.SelectPresetPage].GetStatOption(statType);
        }

        public static bool IsAlreadyEquipped(StatOption statType, bool bSurvival)
        {
            // True for any nonzero slot. The overload below checks for one exact slot number.
            bool result = false;
            if (bSurvival)
            {
                result = (PageInfoSurvival.GetStatOption(statType).Equipped == 0 ? false : true);
            }
            else
            {
                result = (PageInfoList[Cache.Me.SelectPresetPage].GetStatOption(statType).Equipped == 0 ? false : true);
            }

            return result;
        }


        public static bool IsAlreadyEquipped(StatOption statType, int equip, bool bSurvival)
        {
            bool result = false;
            if (bSurvival)
            {
                result = (PageInfoSurvival.GetStatOption(statType).Equipped == equip ? true : false);
            }
            else
            {
                result = (PageInfoList[Cache.Me.SelectPresetPage].GetStatOption(statType).Equipped == equip ? true : false);
            }

            return result;
        }

        /// <summary>
        /// Frees the slot first by setting every entry that holds equip back to 0, then gives the
        /// slot to statType. This keeps each nonzero slot number held by at most one entry on the
        /// page. Example: if option A holds slot 1 and option B is set to slot 1, A drops to 0.
        /// </summary>
        public static void SetEquipData(StatOption statType, int equip, bool bSurvival)
        {

            if (bSurvival)
            {
                int length = PageInfoSurvival.TabinfoList.Count;
                for (int i = 0; i < length; i++)
                {
                    if (PageInfoSurvival.TabinfoList[i].vtOption.Equipped == equip)
                    {
                        PageInfoSurvival.TabinfoList[i].vtOption.Equipped = 0;
                    }
                }
                PageInfoSurvival.GetStatOption(statType).Equipped = equip;
            }
            else
            {
                for (int i = 0; i < PageInfoList[Cache.Me.SelectPresetPage].TabinfoList.Count; i++)
                {
                    if (PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.Equipped == equip)
                    {
                        PageInfoList[Cache.Me.SelectPresetPage].TabinfoList[i].vtOption.Equipped = 0;
                    }
                }

                PageInfoList[Cache.Me.SelectPresetPage].GetStatOption(statType).Equipped = equip;
            }
        }

        /// <summary>
        /// Replaces the chosen page's tab list with the BackupData list object itself. After this,
        /// later edits to that page also change BackupData.
        /// </summary>
        public static void SetResetOriginalData(bool bSurvival)
        {
            if (bSurvival)
            {
                PageInfoSurvival.TabinfoList = BackupData;
            }
            else
            {
                PageInfoList[Cache.Me.SelectPresetPage].TabinfoList = BackupData;
            }
        }


        /// <summary>
        /// An id of 0 is skipped. When an item appears in several costumes, the page added first is
        /// kept.
        /// </summary>
        public static void SetPresetDictionary(long uiid, long page)
        {
            if (uiid == 0)
            {
                return;
            }

            if (!PlayerCostumeDic.ContainsKey(uiid))
            {
                PlayerCostumeDic.Add(uiid, page);
            }
        }

        private static vt_StatOption SetStatOptionData(StatOption type, int level, int equipped)
        {
            vt_StatOption result = new vt_StatOption();

            result.StatType = type;
            result.StatOptionLevel = level;
            result.Equipped = equipped;

            return result;
        }

        private static TabInfo SetTabInfo(int tabId, vt_StatOption statOption)
        {
            TabInfo result = new TabInfo();
            result.tabIndex = tabId;
            result.vtOption = statOption;

            return result;
        }

        /// <summary>
        /// Looks up the stat's unit type in l_StatType. Type 0 returns the raw value, types 1 and 2
        /// are scaled by cPer, and any other type returns 0. If no row matches, data is null and
        /// reading UnitType throws.
        /// </summary>
        public static float GetOptionValue(StatOption option, int value)
        {
            l_StatType data = l_StatType.List.Find(x => x.StatType == (int)option);
            float resultValue = 0;
            switch (data.UnitType)
            {
                case 0:
                    resultValue = value;
                    break;
                case 1:
                case 2:
                    resultValue = value * cPer;
                    break;
            }

            return resultValue;
        }

        public static float GetOptionValue(int option, int value)
        {
            return GetOptionValue((StatOption)option, value);
        }

        /// <summary>
        /// Returns -1 for an item that is in no costume preset, which includes any call made before
        /// RefreshPresetDic has run.
        /// </summary>
        public static int GetPresetPageNum(long uiid)
        {
            if (PlayerCostumeDic.ContainsKey(uiid))
            {
                return (int)(PlayerCostumeDic[uiid]);
            }

            return -1;
        }

        /// <summary>
        /// Empty text falls back to a localized system message. A given callback replaces the
        /// default refresh of an open SkillStatForm.
        /// </summary>
        public static void RefreshToast(string txt = "", Action callback = null)
        {
            string tostTxt;
            if (txt == string.Empty)
            {
                tostTxt = LocalSwitch.GetLocalSystemMassage(167);
            }
            else
            {
                tostTxt = txt;
            }

            // EndToast is passed as the toast's end callback.
            SimpleToastPopup.CreateSimpleToastPopup(tostTxt, EndToast, 2300);

            if (callback == null)
            {
                if (SkillStatForm.IsAlive)
                {
                    SkillStatForm.Instance.Refresh();
                }
            }
            else
            {
                callback();
            }
        }

        /// <summary>
        /// While a tutorial is playing, tells its current UI that the toast has closed.
        /// </summary>
        public static void EndToast()
        {
            if (TutorialManager.Instance.IsPlaying == true)
            {
                TutorialManager.Instance.CurrentTutorialUIBase.CloseToast = true;
            }
        }

        /// <summary>
        /// Returns base stat points plus the GiveStatPoint of every l_Character row up to the
        /// survival level. Example: a base of 10 and rows for levels 1 to 3 giving 2, 2 and 3
        /// return 17.
        /// </summary>
        private static int getSurvivalStatPoint()
        {
            int initPoint = l_SystemVariable.GetData<int>(SystemVariable.CharacterBaseStatPoint);
            int lastLabel = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCharacterLevel);
            int levelStatPoint = l_Character.List.Where(x => x.Level <= lastLabel).Sum(x => x.GiveStatPoint);

            return initPoint + levelStatPoint;
        }
    }
}
