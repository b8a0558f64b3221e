/*
 * One step of a timed UI sequence: the delay after the previous step, the objects to switch on and
 * off, and the callbacks to run.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEventObject {

    public float StartTime = 0.0f;

    public List<GameObject> ActiveObj = new List<GameObject>();
    public List<GameObject> InActiveObj = new List<GameObject>();

    public delegate void EventFunc();
    public List<EventFunc> EventFuncLsit = new List<EventFunc>();

}
