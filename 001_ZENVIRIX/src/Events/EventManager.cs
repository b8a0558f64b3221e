/*
 * Type-keyed event bus: AddListener wraps each typed handler in an untyped delegate, remembers the
 * wrapper by handler so RemoveListener can find it, and combines wrappers into one multicast
 * delegate per event type. TriggerEvent invokes the delegate for the event's exact runtime type,
 * DelayEvent queues an event with a due time that Update fires, and Destory clears everything and
 * releases the instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Events
{
    public class EventManager : Singleton<EventManager> 
    {
        private delegate void EventDelegate(IEvent e);
        public delegate void EventDelegate<T>(T e) where T : IEvent;
        private struct SDelayEvent
        {
            public float time;
            public IEvent evt;
            public SDelayEvent(float _t, IEvent _evt) { time = _t; evt = _evt; }
        }
        private Dictionary<Type, EventDelegate> delegates = new Dictionary<Type, EventDelegate>();
        /// <summary>
        /// Maps each registered handler to its wrapper; a handler already present is not added
        /// twice.
        /// </summary>
        private Dictionary<Delegate, EventDelegate> delegateLookup = new Dictionary<Delegate, EventDelegate>();
        private List<SDelayEvent> delayEvents = new List<SDelayEvent>();

        public static void Destory()
        {
            EventManager.Instance.delayEvents.Clear();
            EventManager.Instance.delegateLookup.Clear();
            EventManager.Instance.delegates.Clear();
            EventManager.ReleaseInstance();
        }

        public static void AddListener<T>(EventManager.EventDelegate<T> fuc) where T : IEvent
        {
            if (EventManager.Instance.delegateLookup.ContainsKey(fuc))
            {
                return;
            }
            EventManager.EventDelegate value = delegate(IEvent e)
            {
                // The cast holds because wrappers are only stored under typeof(T) and invoked for
                // events of that exact type.
                fuc((T)((object)e));
            };
            EventManager.Instance.delegateLookup[fuc] = value;
            EventManager.EventDelegate eventDelegate;
            if (EventManager.Instance.delegates.TryGetValue(typeof(T), out eventDelegate))
            {
                EventManager.Instance.delegates[typeof(T)] = (eventDelegate = (EventManager.EventDelegate)Delegate.Combine(eventDelegate, value));
            }
            else
            {
                EventManager.Instance.delegates[typeof(T)] = value;
            }
        }
        public static void RemoveListener<T>(EventManager.EventDelegate<T> fuc) where T : IEvent
        {
            EventManager.EventDelegate eventDelegate;
            if (EventManager.Instance.delegateLookup.TryGetValue(fuc, out eventDelegate))
            {
                EventManager.EventDelegate eventDelegate2;
                if (EventManager.Instance.delegates.TryGetValue(typeof(T), out eventDelegate2))
                {
                    eventDelegate2 -= eventDelegate;
                    // Removing the last wrapper leaves null, so the type key is dropped entirely.
                    if (eventDelegate2 == null)
                    {
                        EventManager.Instance.delegates.Remove(typeof(T));
                    }
                    else
                    {
                        EventManager.Instance.delegates[typeof(T)] = eventDelegate2;
                    }
                }
                EventManager.Instance.delegateLookup.Remove(fuc);
            }
        }
        public static void TriggerEvent(IEvent fuc)
        {
            EventManager.EventDelegate eventDelegate;
            // Lookup uses GetType, so a listener for a base type or interface is not called for a
            // derived event; with no listener nothing happens.
            if (EventManager.Instance.delegates.TryGetValue(fuc.GetType(), out eventDelegate))
            {
                eventDelegate(fuc);
            }
        }
        public static void DelayEvent(float delay, IEvent fuc)
        {
            // Time.time is scaled game time, so delays follow the time scale.
            EventManager.Instance.delayEvents.Add(new EventManager.SDelayEvent(Time.time + delay, fuc));
        }
        public void Update()
        {
            if (this.delayEvents.Count == 0)
            {
                return;
            }
            List<EventManager.SDelayEvent> list = null;
            for (int i = 0; i < this.delayEvents.Count; i++)
            {
                EventManager.SDelayEvent sDelayEvent = this.delayEvents[i];
                // An event is due once its time has passed: DelayEvent(2, e) at time 10 fires on
                // the first Update at 12 or later.
                if (sDelayEvent.time <= Time.time)
                {
                    if (list == null)
                    {
                        list = new List<EventManager.SDelayEvent>();
                    }
                    list.Add(sDelayEvent);
                    // Events fire inside the loop; a handler that queues a zero-delay event here
                    // has it checked, and fired, in this same pass because Count is re-read.
                    EventManager.TriggerEvent(sDelayEvent.evt);
                }
            }
            if (list != null)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    // Remove compares the struct by value and drops the first equal entry.
                    this.delayEvents.Remove(list[j]);
                }
            }
        }
    }
}
