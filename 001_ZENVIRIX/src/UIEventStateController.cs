/*
 * Plays a list of UIEventObject steps in order, driven by an outside caller that invokes Update
 * each frame after StartEvent. Each step waits its StartTime, measured from the step before. It
 * then switches its objects on, then off, then runs its callbacks. After the last step the
 * controller stops itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEventStateController {

    public List<UIEventObject> EventList = new List<UIEventObject>();
    bool isPlay = false;
    int index = 0;
    float eventTime = 0.0f;
    UIEventObject curEventObj;


	public void StartEvent()
    {
        Reset();
        isPlay = true;
    }
    

    /// <summary>
    /// 연출이 없을때 null 로 검사하면  if ( null) 조건에 걸려 Update 못 돌림
    /// </summary>
    /// <returns></returns>
    public bool IsPlay()
    {
        return isPlay;
    }

	// Update is called once per frame
	public void Update ()
    {
        if (isPlay == false)
            return;

        // Running past the end resets the controller, so IsPlay turns false one frame after the
        // last step. The list is kept for a later StartEvent.
        if( EventList.Count <= index )
        {
            Reset();
            return;
        }

        curEventObj = EventList[index];
        eventTime += Time.deltaTime;

        // The comparison is strictly greater, and eventTime restarts at 0 after each step. So
        // StartTime 0.5 then 1.0 fire at about 0.5 and 1.5 seconds, with at most one step per
        // frame.
        if( curEventObj.StartTime < eventTime )
        {
            for( int i = 0; i < curEventObj.ActiveObj.Count; ++i )
            {
                curEventObj.ActiveObj[i].SetActive(true);
            }

            for( int i = 0; i < curEventObj.InActiveObj.Count; ++i )
            {
                curEventObj.InActiveObj[i].SetActive(false);
            }

            for( int i = 0; i < curEventObj.EventFuncLsit.Count; ++i )
            {
                curEventObj.EventFuncLsit[i]();
            }

            index++;
            eventTime = 0;
        }
    }

    public void Reset()
    {
        index = 0;
        eventTime = 0;
        isPlay = false;
    }

    public void ClearEventList()
    {
        EventList.Clear();
    }

    public int AddEvent( UIEventObject eventObj )
    {
        EventList.Add(eventObj);
        // Returns the new step's position in the list.
        return EventList.Count - 1;
    }
}
