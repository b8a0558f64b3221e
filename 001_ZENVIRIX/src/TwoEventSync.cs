/*
 * Matches two events that can arrive in either order under the same long key. Each key gets a node
 * that holds both infos. The first call stores its info and returns null, and the second fills the
 * other slot and returns the partner's info, so the caller can handle both together. Repeating an
 * event for a key raises EventAlreadyDoneExeption, and only the newest 100 nodes are kept.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class TwoEventSync<EventInfo1, EventInfo2>
where EventInfo1 : class
where EventInfo2 : class
{
    /// <summary>
    /// A slot counts as done when its info is non-null, so passing null as an info leaves that
    /// event undone.
    /// </summary>
    private class SyncNode
    {
        public long key;
        public EventInfo1 eventInfo1;
        public EventInfo2 eventInfo2;
        
        public bool isDoneEvent1
        {
            get { return eventInfo1 != null;}
        }
        public bool isDoneEvent2
        {
            get { return eventInfo2 != null;}
        }
    }
    
    /// <summary>
    /// Nodes stay after both events arrive and are removed only by Clear or by this cap, oldest
    /// first.
    /// </summary>
    private const int maxSyncNodes = 100;
    private List<SyncNode> syncNodes = new List<SyncNode>();
    
    public void Clear()
    {
        syncNodes.Clear();
    }
    
    public EventInfo2 SetEvent1Done(long key, EventInfo1 eventInfo1)
    {
        // 일치하는 sync node가 있으면 새 sync node를 만들지 않기 위해
        SyncNode node = syncNodes.LastOrDefault(x => x.key == key);
        // The lookup takes the newest node for the key. A node whose event1 is already set rejects
        // the call; otherwise the info is stored before event2 is checked.
        if (node != null) {
            if (node.isDoneEvent1) {
                throw new EventAlreadyDoneExeption();
            }
            
            node.eventInfo1 = eventInfo1;
            
            if (node.isDoneEvent2 == false) {
                // Reached only when the node has neither info, which happens when an earlier call
                // passed null; the new info stays stored despite the exception.
                throw new EmptySyncNodeException();
            }
            
            return node.eventInfo2;
        }

        // 일치하는 sync node가 없으면 새로 만들어서 node list에 저장
        node = new SyncNode();
        node.key = key;
        node.eventInfo1 = eventInfo1;
        syncNodes.Add(node);
        ClearOldSyncNodes();
        
        // Null tells the caller that the partner event has not arrived yet.
        return null;
    }
    
    /// <summary>
    /// Mirror of SetEvent1Done, with the roles of the two infos swapped.
    /// </summary>
    public EventInfo1 SetEvent2Done(long key, EventInfo2 eventInfo2)
    {
        // 일치하는 sync node가 있으면 새 sync node를 만들지 않기 위해
        SyncNode node = syncNodes.LastOrDefault(x => x.key == key);
        if (node != null) {
            if (node.isDoneEvent2) {
                throw new EventAlreadyDoneExeption();
            }
            
            node.eventInfo2 = eventInfo2;
            
            if (node.isDoneEvent1 == false) {
                throw new EmptySyncNodeException();
            }
            
            return node.eventInfo1;
        }

        // 일치하는 sync node가 없으면 새로 만들어서 node list에 저장
        node = new SyncNode();
        node.key = key;
        node.eventInfo2 = eventInfo2;
        syncNodes.Add(node);
        ClearOldSyncNodes();
        
        return null;
    }
    
    public EventInfo1 FindEvent1Info(long key)
    {
        SyncNode node = syncNodes.LastOrDefault(x => x.key == key);
        // Returns null both when no node exists and when only the other event has arrived.
        return (node != null) ? node.eventInfo1 : null;
    }
    
    public EventInfo2 FindEvent2Info(long key)
    {
        SyncNode node = syncNodes.LastOrDefault(x => x.key == key);
        return (node != null) ? node.eventInfo2 : null;
    }
    
    private void ClearOldSyncNodes()
    {
        // With 101 nodes, overIndex is 1 and the oldest node at index 0 is dropped; a count of 100
        // or fewer removes nothing.
        int overIndex = syncNodes.Count - maxSyncNodes;
        if (overIndex <= 0) {
            return;
        }
        
        syncNodes.RemoveRange(0, overIndex);
    }

}
