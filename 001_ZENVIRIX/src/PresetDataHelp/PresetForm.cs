using System.Collections.Generic;

namespace PresetDataHelp
{
    /// <summary>
    /// Preset page: a list of TabInfo entries grouped by tabIndex.
    /// </summary>
    public class PageInfo
    {
        public int PageNum = 0;
        public List<TabInfo> TabinfoList = new List<TabInfo>();

        /// <summary> 성문(tabId)을 기준으로 그 성문에 해당하는 TabInfo리스트를 표출 </summary>
        public List<TabInfo> GetTabList(int tabId)
        {
            List<TabInfo> tempTabIfnoList = TabinfoList.FindAll(x => { return x.tabIndex == tabId; });

            return tempTabIfnoList;
        }

        /// <summary> 성문(tabId)을 기준으로 그 성문에 해당하는 Option Value정보를 표출 </summary>
        public List<vt_StatOption> GetTab_StatOptionList(int tabId)
        {
            List<vt_StatOption> tempOptionList = new List<vt_StatOption>();
            List<TabInfo> tempTabIfnoList = TabinfoList.FindAll(x => { return x.tabIndex == tabId; });
            if (tempTabIfnoList != null)
            {
                for (int i = 0; i < tempTabIfnoList.Count; i++)
                {
                    tempOptionList.Add(tempTabIfnoList[i].vtOption);
                }
            }

            return tempOptionList;
        }

        /// <summary> 스텟(StatOption) 기준으로 해당 스텟에 속하는 vt_StatOption을 리턴하는 함수 </summary>
        public vt_StatOption GetStatOption(StatOption option)
        {
            // Returns a new default option when no entry matches; when several match, the last one
            // wins.
            vt_StatOption result = new vt_StatOption();

            for (int i = 0; i < TabinfoList.Count; i++)
            {
                if (TabinfoList[i].vtOption.StatType == option)
                {
                    result = TabinfoList[i].vtOption;
                }
            }

            return result;
        }

        /// <summary> 모든 Option을 vt_StatOption으로 반환 </summary>
        public List<vt_StatOption> GetAllStatOptionList()
        {
            List<vt_StatOption> optionList = new List<vt_StatOption>();

            for (int i = 0; i < TabinfoList.Count; i++)
            {
                optionList.Add(TabinfoList[i].vtOption);
            }

            return optionList;
        }

        // 성문 개수 리스트
        public int GetTabCount()
        {
            List<int> tabList = new List<int>();
            for (int i = 0; i < TabinfoList.Count; i++)
            {
                if (!tabList.Contains(TabinfoList[i].tabIndex))
                {
                    tabList.Add(TabinfoList[i].tabIndex);
                }
            }

            return tabList.Count;
        }
    }

    /// <summary>
    /// One option entry tagged with the tab it belongs to.
    /// </summary>
    public class TabInfo
    {
        /// <summary> 해당 포탑이 어느 성문에 해당하는 지. 숫자를 이용한 분류 </summary>
        public int tabIndex = 0;
        /// <summary> 성문과 시대에 해당하는 포탑 옵션을 표시 </summary>
        public vt_StatOption vtOption;
    }
}
