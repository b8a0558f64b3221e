/*
 * Runs three kinds of timed callbacks on a clock advanced only by Run. One-shot schedules fire at
 * an absolute due time, a single loop schedule repeats on its own elapsed counter, and keyed tick
 * callbacks run on every Run until they return false. Run advances the clock, sorts if needed,
 * fires the loop, runs the ticks, then fires every due one-shot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeScheduler : Singleton<TimeScheduler>
{
    float nowTime = 0f;
    List<TimeScheduleData> m_Scheduler = new List<TimeScheduleData>();
    bool needSorting = false;

    // loop scheduler
    TimeScheduleData m_LoopScheduler;
    float loopRunningTime = 0f;

    // tick scheduler
    Dictionary<string, Func<bool>> m_tickScheduler = new Dictionary<string, Func<bool>>();

    /// <summary>
    /// Replaces any existing loop schedule; its duration is what Run compares the loop counter
    /// against.
    /// </summary>
    public void AddLoopScheduler(float duration, Delegate OnSchedule)
    {
        m_LoopScheduler = new TimeScheduleData(duration, OnSchedule, null);
    }

    public bool AddTickScheduler(string a_key, Func<bool> cb)
    {
        // A duplicate key is refused and the existing callback is kept.
        if (m_tickScheduler.ContainsKey(a_key))
            return false;

        m_tickScheduler[a_key] = cb;
        return true;
    }

    public void RemoveLoopScheduler()
    {
        m_LoopScheduler = null;
    }

    public TimeScheduleData AddSchedule(float duration, Delegate OnSchedule, params object[] parms)
    {
        // Stores an absolute due time: at nowTime 5, a duration of 2 fires on the first Run that
        // brings nowTime to 7 or more.
        TimeScheduleData data = new TimeScheduleData(nowTime + duration, OnSchedule, parms);

        m_Scheduler.Add(data);
        needSorting = true;

        return data;
    }

    public TimeScheduleData AddSchedule(float duration, Delegate OnSchedule)
    {
        return AddSchedule(duration, OnSchedule, null);
    }

    public void RemoveSchedule(TimeScheduleData data)
    {
        if (data.Fired)
            return;

        if (!m_Scheduler.Remove(data))
        {
        }
    }
    public void WithoutFireAndRemoveSchedule(int scheduleIndex)
    {
        TimeScheduleData data = m_Scheduler.Find(x => x.ScheduleIndex == scheduleIndex);
        if (data != null)
        {
            if (data.Fired)
                return;

            m_Scheduler.Remove(data);
        }
    }

    public void ForceFireAndRemoveSchedule(int scheduleIndex)
    {
        TimeScheduleData data = m_Scheduler.Find(x => x.ScheduleIndex == scheduleIndex);
        if (data != null)
        {
            if (data.Fired)
                return;

            m_Scheduler.Remove(data);
            data.Fire(false);
        }
    }

    public void Run(float deltaTime)
    {
        nowTime += deltaTime;

        // Sort uses TimeScheduleData's own ordering; the fire loop below relies on the earliest
        // entry being first.
        if (needSorting)
            m_Scheduler.Sort();

        if (m_LoopScheduler != null)
        {
            TimeScheduleData loopSchedule;
            loopRunningTime += deltaTime;
            loopSchedule = m_LoopScheduler;

            // Fires when the counter passes the duration, then resets it to 0 and drops the
            // overshoot. With duration 1 and steps of 0.6, it fires at 1.2 and restarts from 0.
            if (loopRunningTime > loopSchedule.Time)
            {
                loopSchedule.Fire(true);
                loopRunningTime = 0;
            }
        }

        List<string> removeList = null;
        // Keys are collected first because removing from a dictionary while enumerating it throws.
        foreach (var nowTickScheduler in m_tickScheduler)
        {
            if (nowTickScheduler.Value() == false)
            {
                if (removeList == null)
                    removeList = new List<string>();
                    
                removeList.Add(nowTickScheduler.Key);
            }
        }
        if (removeList != null)
        {
            removeList.ForEach(x => { m_tickScheduler.Remove(x); });
            removeList = null;
        }

        if (m_Scheduler.Count <= 0) return;

        while (m_Scheduler.Count > 0)
        {
            // Each due entry is removed before it fires, and the loop stops at the first entry not
            // yet due.
            var schedule = m_Scheduler[0];
            if (schedule.Time > nowTime) break;

            m_Scheduler.RemoveAt(0);
            schedule.Fire(false);
        }
    }

    /// <summary>
    /// Clears only one-shot schedules; the loop schedule and the tick callbacks remain.
    /// </summary>
    public void ClearSchedule()
    {
        if (m_Scheduler.Count > 0)
        {
            m_Scheduler.Clear();
        }
    }

}
