/*
 * Tab for one event in an event popup. SetData fills the title and info labels from localized
 * strings, hooks the click listener and shows the new badge. A click switches the tab to its on
 * look and asks the parent popup to show this event by list index.
 */
using System;
using UnityEngine;

public class EventTabItem : UIScrollListBase
{
    #region Field
    //라벨
    [SerializeField]
    private UILabel label_EventName;
    [SerializeField]
    private UILabel label_EventInfo;
    [SerializeField]
    private GameObject obj_OnButton;
    [SerializeField]
    private GameObject obj_OffButton;
    [SerializeField]
    //이벤트 리스너
    private UIEventListener listener;
    //신규 뱃지
    [SerializeField]
    private GameObject obj_NewMark;
    //이벤트 정보
    private vv_EventElement eventElement;
    private EventModulePopup parentsPopup;
    #endregion

    #region Methods
    public void SetData( EventModulePopup parents, vv_EventElement element)
    {
        eventElement = element;
        parentsPopup = parents;

        // An id of 0 leaves the label empty instead of looking up a string.
        label_EventName.text = eventElement.TitleId == 0 ? string.Empty : LocalSwitch.GetLocalEventUIString(eventElement.TitleId);
        label_EventInfo.text = eventElement.TitleInfoId == 0 ? string.Empty : LocalSwitch.GetLocalEventUIString(eventElement.TitleInfoId);
        parentsPopup = parents;
        // Removes any earlier handler before adding, so a reused tab calls Click_Button once per
        // tap.
        listener.onClick -= Click_Button;
        listener.onClick += Click_Button;

        // SetActive is called only when the badge's state must change.
        if (obj_NewMark != null && obj_NewMark.activeSelf != eventElement.IsNew)
        {
            obj_NewMark.SetActive(eventElement.IsNew);
        }
    }

    /// <summary>
    /// The on and off objects are always set to opposite states.
    /// </summary>
    public void SetActiveButton(bool active)
    {
        obj_OnButton.SetActive(active);
        obj_OffButton.SetActive(!active);
    }
    #endregion
    #region Event
    /// <summary>
    /// parentsPopup comes from SetData, so a click must come after it.
    /// </summary>
    public void Click_Button(GameObject go = null, object parameter = null)
    {
        // 해당 이벤트의 Data를 빌드해준다
        SetActiveButton(true);
        parentsPopup.ShowEvent(this, ListItem.Index);
    }

    public void ReleaseButton()
    {
        SetActiveButton(false);
    }
    #endregion
}
