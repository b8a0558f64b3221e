/*
 * Sends spawn and despawn requests to named SpawnPool instances held by PoolManager. Pools are
 * keyed by a url string, which defaults to "[pool]" when null or empty. The spawn paths look up
 * the pool, loading it through ResourceLoader or creating it as needed, and record each spawned
 * Transform with its pool key in spawnListCached. Despawn uses that record to find the owning
 * pool, so instances this class did not spawn are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
public sealed class Pools : UnitySingletonPersistent<Pools>
{
    public const string HeadName = "[pool]";

    // key(인스턴스의 transform) - value(url)
    Dictionary<Transform, string> spawnListCached = new Dictionary<Transform, string>();

    #region override
    protected override void Awake()
    {
        base.Awake();

        if (isAwakeDestroy)
            return;

        // Pools made by CreatePool are parented under this inactive object.
        this.gameObject.SetActive(false);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    #endregion

    #region static public
    /// <summary>
    /// 지금 안쓰이지만 포팅하기 편하라고 그대로둠.
    /// 
    /// 핵심함수. 어차피 기본 Pool은 url을 사용하지 않으니 상관없는듯.
    /// </summary>
    static public Transform Spawn(string assetPath_)
    {
        string assetName, url;
        ResourceLoader.GetResNameAndUrl(assetPath_, out assetName, out url);
        return I.SpawnImpl(url, assetName, Vector3.zero, Quaternion.identity, null);
    }

    static public Transform Spawn(string assetName_, string url_)
    {
        return I.SpawnImpl(assetName_, url_, Vector3.zero, Quaternion.identity, null);
    }

    static public void SpawnAsync(string assetName_, string url_, System.Action<Transform> cb)
    {
        // The wrapper delegate passes the spawned Transform, or null, straight to cb.
        I.SpawnImplAsync(assetName_, url_, Vector3.zero, Quaternion.identity, null, delegate(Transform tr)
        {
            cb(tr);
        });
    }

    static public Transform Spawn(string assetName_, string url_, Transform parent_)
    {
        return I.SpawnImpl(assetName_, url_, Vector3.zero, Quaternion.identity, parent_);
    }

    static public Transform Spawn(Transform prefab_, string url_)
    {
        return I.SpawnImpl(prefab_, url_, Vector3.zero, Quaternion.identity, null);
    }


    static public Transform Spawn(string assetName_, string url_, Vector3 pos_, Quaternion rot_, Transform parent_)
    {
        return I.SpawnImpl(assetName_, url_, pos_, rot_, parent_);
    }

    static public Transform Spawn(Transform prefab_, string url_, Vector3 pos_, Quaternion rot_, Transform parent_)
    {
        return I.SpawnImpl(prefab_, url_, pos_, rot_, parent_);
    }

    static public void Despawn(Transform inst)
    {
        I.DespawnImpl(inst);
    }

    static public void Despawn(Transform inst, float seconds)
    {
        I.DespawnImpl(inst, seconds);
    }

    /// <summary>
    /// url에 있는 Pool에 등록되었던 prefab들을 모두 풀에 돌려보낸다.
    /// url에 prefab을 넣는것이 규칙일 경우에만 사용가능.
    /// </summary>
    static public void DespawnAll(string url_)
    {
        // This despawns through the pool directly, so spawnListCached keeps the entries for those
        // instances.
        if (PoolManager.SpawnPoolsInst.ContainsKey(url_) == true)
            PoolManager.SpawnPoolsInst[url_].DespawnAll();
    }
    #endregion

    public SpawnPool GetPool(string url_)
    {
        // A null or empty key maps to the default "[pool]" pool, the same as in the spawn and
        // destroy paths.
        if (string.IsNullOrEmpty(url_))
            url_ = Pools.HeadName;

        if (PoolManager.SpawnPoolsInst.ContainsKey(url_) == false)
        {
            // A missing pool gives null here; nothing is loaded or created.
            return null;
        }
        return PoolManager.SpawnPoolsInst[url_];
    }

    /// <summary>
    /// 프리팹 island용 임시 코드.
    /// </summary>
    public SpawnPool CreatePool(string url_, bool dontReparent)
    {
        // The new pool is parented under this object and takes the given dontReparent setting.
        SpawnPool pool = PoolManager.SpawnPoolsInst.Create(url_);
        pool.dontReparent = dontReparent;
        pool.transform.parent = this.transform;

        return pool;
    }


    /// <summary>
    /// Pool manager에서 url를 SpawnPool 풀을 제거한다.
    /// </summary>
    public void DestroyPool(string url_)
    {
        if (string.IsNullOrEmpty(url_))
            url_ = Pools.HeadName;

        PoolManager.SpawnPoolsInst.Destroy(url_);
    }

    /// <summary>
    /// prefab의 Transform캐싱을 이용해 url_에 key가 등록된 SpawnPool이 있다면 생성한다(2nd).
    /// </summary>
    public Transform SpawnImpl(string assetName_, string url_, Vector3 pos_, Quaternion rot_, Transform parent_)
    {
        if (string.IsNullOrEmpty(url_))
            url_ = Pools.HeadName;
        
        SpawnPool pool;
        // If the pool is missing, LoadPool is asked to build it and the lookup is tried again. If
        // it still fails, pool stays null and the method returns null.
        if (PoolManager.SpawnPoolsInst.TryGetValue(url_, out pool) == false)
        {
            ResourceLoader.LoadPool(assetName_, url_, false);
            PoolManager.SpawnPoolsInst.TryGetValue(url_, out pool);
        }

        if (pool != null)
        {
            Transform tr = null;
            try
            {
                tr = pool.Spawn(assetName_, pos_, rot_, parent_);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                //spawnPool의 _perPrefabPoolOptions에 등록되지 않은 prefab은 SpawnImpl이 Pool.cs에서 create해준다
                // 그런데 Preload_Thread에 의해 load된 prefab은 _perPrefabPoolOptions에 등록 되지 않는다!!!!!!!
                // 다음을 통해 강제로 등록
                if (ResourceLoader.LoadPool(assetName_, url_, false) != null)
                {//일단 preload하고 재귀호출로 다시 가자
                    // After LoadPool succeeds, the whole lookup and spawn are repeated with the
                    // same arguments. If LoadPool returns null, tr stays null and null is returned
                    // below.
                    return SpawnImpl(assetName_, url_, pos_, rot_, parent_);
                }
                // 그래도 실패하면? 방어코드로 통과해준다.
            }
            if (tr == null)
            {
                return null;
            }
            else
            {
                //PoolManager.Spawn에서는 못했던 spawnListCached 캐싱을 시켜준다.
                spawnListCached[tr] = url_;
                return tr;
            }
        }
	
		string s = string.Format("A Pool with the name '{0}' not found. \nPools={1}", url_, this.ToString());
        return null;
    }

    public void SpawnImplAsync(string assetName_, string url_, Vector3 pos_, Quaternion rot_, Transform parent_, System.Action<Transform> cb)
    {
        if (string.IsNullOrEmpty(url_))
            url_ = Pools.HeadName;

        SpawnPool pool;
        
        // The lookup and the spawn both happen inside the load callback, so cb runs after the
        // asynchronous load. It gets null whenever the pool or the prefab is missing, and no retry
        // is made on KeyNotFoundException.
        ResourceLoader.LoadPoolAsync(this, assetName_, url_, delegate(GameObject obj)
        {
            PoolManager.SpawnPoolsInst.TryGetValue(url_, out pool);

            if (pool != null)
            {
                Transform tr = null;
                try
                {
                    tr = pool.Spawn(assetName_, pos_, rot_, parent_);
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                }
                if (tr == null)
                {
                    cb(null);
                }
                else
                {
                    //PoolManager.Spawn에서는 못했던 spawnListCached 캐싱을 시켜준다.
                    spawnListCached[tr] = url_;
                    cb(tr);
                }
            }
            else
                cb(null);

        }, false);
    }
    public Transform SpawnImpl(Transform prefab_, string url_, Vector3 pos_, Quaternion rot_, Transform parent_)
    {
        // A missing pool is created with dontReparent set to false; url_ is not replaced by the
        // default key here.
        if(PoolManager.SpawnPoolsInst.ContainsKey(url_) == false)
        {
            CreatePool(url_, false);
        }

        Transform inst = PoolManager.SpawnPoolsInst[url_].Spawn(prefab_, pos_, rot_, parent_);
        spawnListCached[inst] = url_;
        return inst;
    }
    /// <summary>
    ///prefab의 Transform캐싱을 이용해 자신이 등록한 SpawnPool 에 찾아서 DeSpawn 시킨다(2nd).
    /// </summary>
    public void DespawnImpl(Transform inst)
    {
        // Instances missing from spawnListCached are ignored. The record is removed before the
        // despawn, so a second Despawn of the same instance does nothing. If the pool has been
        // destroyed meanwhile, the record is simply dropped.
        if(spawnListCached.ContainsKey(inst) == true)
        {
            string url = spawnListCached[inst];
            spawnListCached.Remove(inst);
            if (PoolManager.SpawnPoolsInst.ContainsKey(url) == true)
            {
                SpawnPool pool = PoolManager.SpawnPoolsInst[url];
                pool.Despawn(inst);
            }
        }
    }

    public void DespawnImpl(Transform inst, float seconds)
    {
        if (spawnListCached.ContainsKey(inst) == true)
        {
            string url = spawnListCached[inst];
            // The record is removed at once, even though the despawn is delayed by seconds, so the
            // instance cannot be despawned again through this class while it waits.
            spawnListCached.Remove(inst);
            if (PoolManager.SpawnPoolsInst.ContainsKey(url) == true)
            {
                PoolManager.SpawnPoolsInst[url].Despawn(inst, seconds);
            }
        }
    }
}
