/*
 * Manages PvE weak-point colliders for a player. OnInitialize copies the inspector entries whose
 * Use flag is set into an in-use list and stores the room's chosen weak part from the monster
 * data. CreateWeakPoint turns a parts index into a HitPoint through PartsUtil, then activates the
 * parent object of every in-use entry tied to that HitPoint, tracking them so ClearWeakPoint can
 * hide them again. The lookup methods convert between parts index, HitPoint and position in the
 * in-use list. Awake must run first, since it creates the active list and subscribes to battle
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
[RequireComponent(typeof(PlayerComposition))]
public class PlayerPveWeakPoint : MonoBehaviour
{
    [SerializeField]
    public MonsterColliderWeakData[] weakPointData;

    private CharacterSizeType sizeType;
    private List<GameObject> listActiveWeakPointGO;

    public List<MonsterColliderWeakData> WeakPointDataInUse
    {
        get { return this.listWeakPointDataInUse; }
    }
    private List<MonsterColliderWeakData> listWeakPointDataInUse = new List<MonsterColliderWeakData>();

    public GameObject AnyActiveWeakPointGO
    {
        get
        {
            // Returns the first tracked active weak point, or null when none is active.
            if (this.listActiveWeakPointGO.Count > 0)
                return this.listActiveWeakPointGO[0];

            return null;
        }
    }

    public void Awake()
    {
        this.listActiveWeakPointGO = new List<GameObject>();
        this.sizeType = GetComponent<PlayerComposition>().sizeType;

        BattleAllEvent.EvtBattleStart += OnEvtBattleStart;
        BattleAllEvent.EvtBattleEnd += OnEvtBattleEnd;

        // Starts with every weak-point parent hidden until CreateWeakPoint activates some.
        for (int i = 0; i < this.weakPointData.Length; ++i)
        {
            var go = this.weakPointData[i].Collider.transform.parent.gameObject;
            go.SetActive(false);
        }
    }

    public void OnInitialize(l_Monster monster)
    {
        this.listWeakPointDataInUse.Clear();

        for (int i = 0; i < this.weakPointData.Length; ++i)
        {
            if (this.weakPointData[i].Use)
                this.listWeakPointDataInUse.Add(this.weakPointData[i]);
        }

        // ElementAtOrDefault yields the default value when RandomPveWeakPoint is out of range. For
        // example, index 3 with only two parts gives the default instead of throwing.
        Cache.Room.RandomPveWeakInpartsPoint = monster.PartsWeakInUse.ElementAtOrDefault(Cache.Room.RandomPveWeakPoint);
    }

    public void OnEvtBattleStart()
    {
    }

    public void OnEvtBattleEnd()
    {
        // Emptying the in-use list at battle end makes later lookups find nothing until
        // OnInitialize runs again.
        this.listWeakPointDataInUse.Clear();
    }

    public void CreateWeakPoint(int partsIndex)
    {
        // Clearing first keeps only one part's weak points active at a time.
        this.ClearWeakPoint();

        HitPoint partHitPoint = PartsUtil.GetDestroyPartHitPointByIndex(partsIndex);

        // Several entries can share a HitPoint, and every one of them is activated.
        List<MonsterColliderWeakData> valueList = this.WeakPointDataInUse.FindAll
            (
                x => x.ConnectedPartsType == partHitPoint
            );

        foreach (var item in valueList)
        {
            var go = item.Collider.transform.parent.gameObject;
            go.SetActive(true);
            this.listActiveWeakPointGO.Add(go);
        }
    }

    public void ClearWeakPoint()
    {
        foreach (var go in this.listActiveWeakPointGO)
        {
            go.SetActive(false);
        }

        this.listActiveWeakPointGO.Clear();
    }

    public List<MonsterColliderWeakData> FindPveWeakPointCollider(int partsIndex)
    {
        HitPoint partHitPoint = PartsUtil.GetDestroyPartHitPointByIndex(partsIndex);
        return FindPveWeakPointCollider(partHitPoint);
    }

    public List<MonsterColliderWeakData> FindPveWeakPointCollider(HitPoint partsPoint)
    {
        List<MonsterColliderWeakData> valueList = this.WeakPointDataInUse.FindAll
           (
               x => x.ConnectedPartsType == partsPoint
           );

        return valueList;
    }

    public int GetWeakIndex(int partsIndex)
    {
        HitPoint partHitPoint = PartsUtil.GetDestroyPartHitPointByIndex(partsIndex);

        // The returned index is the first match's position in the in-use list. That list keeps the
        // inspector order with unused entries removed, and -1 means no match.
        for (int i = 0; i < this.WeakPointDataInUse.Count; ++i)
        {
            if (this.WeakPointDataInUse[i].ConnectedPartsType == partHitPoint)
            {
                return i;
            }
        }

        return -1;
    }

    public HitPoint GetWeakHitPoint(int weakIndex)
    {
        // Any index at or past the in-use count gives HitPoint.None.
        if (weakIndex >= this.listWeakPointDataInUse.Count)
            return HitPoint.None;

        return this.listWeakPointDataInUse[weakIndex].ConnectedPartsType;
    }

    public bool IsActiveWeakPoint(GameObject _weakcollider)
    {
        GameObject weakPointGO;
        if (_weakcollider.transform.parent != null)
        {
            // Matches the collider's parent against tracked objects by instance id. A collider
            // with no parent is never counted as active.
            weakPointGO = this.listActiveWeakPointGO.FirstOrDefault
            (
                x => x.GetInstanceID() == _weakcollider.transform.parent.gameObject.GetInstanceID()
            );
        }
        else
        {
            return false;
        }
        if (weakPointGO != null)
        {
            return true;
        }

        return false;
    }
}
