/*
 * Event popup that lists events as tabs and shows the selected event's module below them. Show
 * asks the server for the event list, rebuilds the tab scroll from it and selects the first tab or
 * the previously chosen index. ShowEvent loads the chosen event's prefab, attaches its
 * EventModuleBase under _modulePosition and passes itself and the element in, destroying the
 * previously selected module first. Modules report changed events back through SetChangingEvent,
 * which keeps _eventList current.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class EventModulePopup : EventPopupBase
{
    #region Dragable
    [SerializeField]
    private UIDraggablePanel2 _scroll;
    #endregion

    [SerializeField]
    private Transform _modulePosition;

    [SerializeField]
    private GameObject _checkObject;
    /// <summary>
    /// Mirrors the state last passed to SetNotOpenPopup, so OnCheckNotOpening can flip it.
    /// </summary>
    private bool notOpeningCheck;

    EventTabItem selectItem;
    /// <summary>
    /// selectIndex is the selected tab and selectModule the event id of the module on screen; -1
    /// means none.
    /// </summary>
    private int selectIndex = -1;
    private long selectModule = -1;
    public override EPopUpType Type { get { return EPopUpType.EventModulepopup; } }
    
    private List<vv_EventElement> _eventList = new List<vv_EventElement>();
    /// <summary>
    /// Keyed by event id; ShowEvent destroys and removes the current entry when another event is
    /// chosen.
    /// </summary>
    private Dictionary<long, EventModuleBase> _dicEventPopup = new Dictionary<long, EventModuleBase>(); // 오픈한 유저들의 팝업 목록

    // 정적생성하는 팝업은 전역변수로 팝업 생성정보 전역에 노출시켜놓는 것이 좋습니다.
    public static EventModulePopup CreateEventPopup()
    {
        EventModulePopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.EventModulepopup) as EventModulePopup;
        return popup;
    }
    /// <summary>
    /// 팝업이 보여지게 될때 실행되는 메소드입니다. 팝업의 수명주기(Lifecycle)중 하나입니다.
    /// </summary>
    public override void Show()
    {
        base.Show();

        this.Initialize();
    }

    /// <summary>
    /// 팝업이 닫히게 될 때 실행되는 메소드 입니다. 팝업의 수명주기(Lifecycle)중 하나입니다.)
    /// UIManager의 백버튼에 의해 닫히게 될시에도 실행되는 부분입니다.
    /// </summary>
    public override void OnClose()
    {
        // Hides the selected module first, which for EventModule_AttProduct drops its notification
        // subscription.
        if (selectModule >= 0L)
        {
            _dicEventPopup[selectModule].Hide();
        }
        UIManager.BaseScene.RefreshNewMark(true); // RpcEvent에서 받지 않고 확실한 표시를 위한 명령
        // Unity's overloaded equality makes this true once the component has been destroyed, so
        // the base close is skipped then.
        if (this == null)
        {
            return;
        }

        base.OnClose();
    }    

    public void Initialize()
    {
        // 초기화 작업 스케줄을 받아와서 붙인다.
        this.RequestSchedule();
    }

    public void SetChangingEvent(EventResult result)
    {
        // Replaces the first entry with the same EventId; if none matches, the list is left
        // unchanged.
        for(int i = 0; i < _eventList.Count; ++i)
        {
            if(_eventList[i].EventId == result.EventElement.EventId)
            {
                _eventList[i] = result.EventElement;
                break;
            }
        }
    }

    public vv_EventElement GetEventElement(long eventId)
    {
        // Returns the default value when no entry has that id.
        return _eventList.Find(x => x.EventId == eventId);
    }

    /// <summary>
    /// 스케줄을 받아서 붙이는 메소드
    /// </summary>
    public void RequestSchedule()
    {
        EventAchievementRpcHelper.GetEventList(RequestResult);
    }

    /// <summary>
    /// 스케줄을 새로 받아서 다시 붙이는 메소드
    /// </summary>
    public void RefreshSchedule()
    {
        EventAchievementRpcHelper.GetEventList(RequestResult);
    }

    private void RequestResult(List<vv_EventElement> list)
    {
        // Replaces the whole list, rebuilds the tabs and reapplies the not-opening setting;
        // selectIndex is kept, so the same tab index is selected again.
        _eventList = list;
        setting_TabButton();
        setting_NotOpeing();
    }
    

    private void RefreshResult(List<vv_EventElement> list)
    {
        if(_eventList.Count != list.Count)
        {
            _eventList = list;
            setting_TabButton();
        }
        else
        {
            _eventList = list;
            ShowEvent(selectItem, selectIndex);
        }
    }

    private void setting_TabButton()
    {
        // Runs for each shown row. The row matching selectIndex, or row 0 when nothing is selected
        // yet, deselects the old tab and clicks the new one; every other row is released.
        _scroll.Init(_eventList.Count, (UIListItem item, int index) =>
        {
            EventTabItem eti = item.Target.GetComponent<EventTabItem>();
            if (index >= 0)
            {
                eti.SetData(this, _eventList[index]);
                if ((selectIndex < 0 && index == 0) || selectIndex == index)
                {
                    if (selectItem != null)
                    {
                        selectItem.SetActiveButton(false);
                    }
                    selectItem = eti;
                    selectItem.Click_Button();
                }
                else
                {
                    eti.ReleaseButton();
                }
            }
        });
        _scroll.ResetPosition();
    }

    private void setting_NotOpeing()
    {
        // The check object is on when EventPopupBase.CanOpenPopup reports that this popup type
        // can't currently be opened.
        setNotOpening(!EventPopupBase.CanOpenPopup(Type));
    }

    private void setNotOpening(bool active)
    {
        notOpeningCheck = active;
        SetNotOpenPopup(active);
        if (_checkObject != null)
        {
            _checkObject.SetActive(active);
        }
    }

    public void OnCheckNotOpening()
    {
        setNotOpening(!notOpeningCheck);
    }

    public void ShowEvent(EventTabItem Item, int index)
    {
        if(index == selectIndex)
        {
            return; // same index
        }

        vv_EventElement element = this._eventList[index];
        
        // Switching to another event destroys the current module, removes it from _dicEventPopup
        // and clears the selection, so only the selected event keeps a live module.
        if(selectModule > -1 && selectModule != element.EventId)
        {
            if (this.selectItem != null)
            {
                this.selectItem.SetActiveButton(false);
            }
            this._dicEventPopup[this.selectModule].Hide();
            GameObject.Destroy(this._dicEventPopup[this.selectModule].gameObject);
            this._dicEventPopup.Remove(selectModule);
            selectModule = -1;
            selectIndex = -1;
        }

        EventModuleBase popup = null;
        if (_dicEventPopup.ContainsKey(element.EventId))
        {
            popup = _dicEventPopup[element.EventId];
        }
        else
        {
            // Loaded by the trimmed PrefabName from the bundle, so surrounding whitespace in the
            // name is ignored.
            var prefab = ResourceLoader.Load(element.PrefabName.Trim(), "newui.assetbundle");

            // A missing prefab or component leaves no module selected, since the old module
            // may already be destroyed.
            if (prefab == null)
            {
                return;
            }

            var mover = GameObject.Instantiate(prefab) as GameObject;
            popup = mover.GetComponent<EventModuleBase>();

            if (popup == null)
            {
                return;
            }

            // Passing false keeps the prefab's local position, rotation and scale under
            // _modulePosition.
            popup.transform.SetParent(this._modulePosition, false);
            this._dicEventPopup.Add(element.EventId, popup);
        }
        
        // Recorded only after a module is ready; a failed load returns before these are set.
        selectIndex = index;
        selectModule = element.EventId;
        selectItem = Item;
        
        popup.gameObject.SetActive(true);
        // SetEventData resets isIapGoing and, once the module has started, runs its SetData.
        popup.SetEventData(parents: this, element: this._eventList[index]);
    }
}
