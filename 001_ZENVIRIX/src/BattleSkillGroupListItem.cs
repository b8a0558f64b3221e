/*
 * Builds one titled group of battle skill entries. SetData sets the tab title, instantiates one
 * prefab per stat option group under the grid, resizes the container widget to fit the rows and
 * repositions the grid. When the battle setup popup is open, its scroll view is reset and updated
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleSkillGroupListItem : MonoBehaviour
{
    [SerializeField]
    private UIWidget Widget;

    [SerializeField]
    private UILabel TitleLabel;

    [SerializeField]
    private UIGrid Grid;

    [SerializeField]
    private GameObject Prefabs;

    public void SetData(int tabId, List<l_StatOptionGroup> groupList)
    {
        // A null list leaves the title and the grid untouched.
        if (groupList == null)
        {            
            return;
        }

        TitleLabel.text = LocalSwitch.GetLocalSkillTabMessage(tabId).TabName;
        
        CreateSKill(groupList);
        WidgetSetting(groupList.Count);

        // Reposition runs after the children are added and the widget is sized, so the layout
        // includes every new entry.
        Grid.Reposition();

        if (BattleReadySettingPopup.IsAlive)
        {
            BattleReadySettingPopup.Instance.Scrollview.ResetPosition();        
            BattleReadySettingPopup.Instance.Scrollview.UpdatePosition();        
        }
    }
    private void CreateSKill(List<l_StatOptionGroup> groupList)
    {
        // Each call adds new instances to the grid, resets their scale to one after reparenting
        // and binds each with StatType cast to StatOption.
        for (int idx = 0; idx < groupList.Count; ++idx)
        {
            GameObject skillObject = Instantiate(Prefabs);
            if (skillObject != null)
            {
                Grid.AddChild(skillObject.transform);                
                skillObject.transform.localScale = Vector3.one;

                BattleSkillSettingListItem item = skillObject.GetComponent<BattleSkillSettingListItem>();
                if(item != null)
                {
                    item.SetData((StatOption)groupList[idx].StatType);
                }
            }
        }
    }
    /// <summary>
    /// Height is a fixed 50 plus one prefab height per row. Example: 7 entries, maxPerLine 3 and
    /// prefab height 100 give 3 rows and a height of 350.
    /// </summary>
    private void WidgetSetting(int count)
    {
        int defaultHeight = 50;
        int calcHeight = defaultHeight + (GetLineCount(count) * GetWidgetHeight());

        Widget.SetDimensions(Widget.width, calcHeight);
    }
    /// <summary>
    /// Ceiling division counts full rows plus one for a partial row: 6 entries at 3 per line give
    /// 2, while 7 give 3.
    /// </summary>
    private int GetLineCount(int count)
    {
        int retVal = count / Grid.maxPerLine ;
        
        if (count % Grid.maxPerLine != 0)
        {
            retVal += 1;
        }
        
        return retVal;
    }
    /// <summary>
    /// Uses the prefab's UIWidget height, or 0 when it has none, which leaves only the base 50.
    /// </summary>
    private int GetWidgetHeight()
    {
        int retVal = 0;

        UIWidget uiWidget = Prefabs.GetComponent<UIWidget>();
        if (uiWidget != null)
        {
            retVal = uiWidget.height;
        }

        return retVal;
    }
}
