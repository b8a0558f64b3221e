// Stand-in for PathologicalGames' PoolManager (SpawnPool, SpawnPoolsDict, PrefabPool): pools instances of prefabs on the engine's objects, reusing despawned ones.
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    // The pools by name.
    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName] { get { return pools[poolName]; } }
        public bool ContainsKey(string poolName) { return pools.ContainsKey(poolName); }

        public bool TryGetValue(string poolName, out SpawnPool spawnPool)
        {
            if (pools.TryGetValue(poolName, out spawnPool) && spawnPool == null)
            {
                pools.Remove(poolName);
                spawnPool = null;
            }
            return spawnPool != null;
        }

        // A new pool on its own object named poolName + "Pool".
        public SpawnPool Create(string poolName)
        {
            var go = new GameObject(poolName + "Pool");
            SpawnPool pool = go.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }

        // Destroys the pool's object, and with it every instance it holds.
        public bool Destroy(string poolName)
        {
            SpawnPool pool;
            if (!pools.TryGetValue(poolName, out pool)) return false;
            pools.Remove(poolName);
            if (pool != null) Object.Destroy(pool.gameObject);
            return true;
        }

        public void DestroyAll()
        {
            foreach (string name in new List<string>(pools.Keys)) Destroy(name);
        }
    }

    // The prefabs a pool knows, by name.
    public class PrefabsDict
    {
        readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        internal void Add(string name, Transform prefab) { prefabs[name] = prefab; }
        public Transform this[string prefabName] { get { return prefabs[prefabName]; } }
        public bool ContainsKey(string prefabName) { return prefabs.ContainsKey(prefabName); }
        public bool TryGetValue(string prefabName, out Transform prefab) { return prefabs.TryGetValue(prefabName, out prefab); }
    }

    // The instances of one prefab: those spawned and those waiting to be reused.
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool(Transform prefab) { this.prefab = prefab; }

        internal GameObject prefabGO { get { return prefab == null ? null : prefab.gameObject; } }

        Transform NewInstance(Vector3 pos, Quaternion rot)
        {
            Transform inst = Object.Instantiate(prefab, pos, rot);
            inst.name = prefab.name + (spawned.Count + despawned.Count + 1).ToString("000");
            return inst;
        }

        internal void Preload()
        {
            while (spawned.Count + despawned.Count < preloadAmount)
            {
                Transform inst = NewInstance(Vector3.zero, Quaternion.identity);
                inst.gameObject.SetActive(false);
                if (!spawnPool.dontReparent) inst.SetParent(spawnPool.group, false);
                despawned.Add(inst);
            }
        }

        internal Transform Take(Vector3 pos, Quaternion rot)
        {
            despawned.RemoveAll(t => t == null);
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
                inst.position = pos;
                inst.rotation = rot;
            }
            else inst = NewInstance(pos, rot);
            spawned.Add(inst);
            return inst;
        }

        internal void Return(Transform inst)
        {
            spawned.Remove(inst);
            despawned.Add(inst);
        }
    }

    public class SpawnPool : MonoBehaviour, IEnumerable<Transform>
    {
        // The instances that are out (spawned), as the pool's enumeration gives them.
        public IEnumerator<Transform> GetEnumerator() { return prefabPools.SelectMany(p => p.spawned).ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public string poolName = "";
        public bool dontReparent;
        public readonly PrefabsDict prefabs = new PrefabsDict();
        readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

        public Transform group { get { return transform; } }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (GetPrefabPool(prefabPool.prefab) != null) return;
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool);
            prefabs.Add(prefabPool.prefab.name, prefabPool.prefab);
            prefabPool.Preload();
        }

        public PrefabPool GetPrefabPool(Transform prefab)
        {
            return prefab == null ? null : GetPrefabPool(prefab.gameObject);
        }

        public PrefabPool GetPrefabPool(GameObject prefab)
        {
            return prefabPools.Find(p => p.prefabGO == prefab);
        }

        // A despawned instance of prefab if there is one, else a new one; a prefab the pool did not know gets its own PrefabPool.
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            PrefabPool pp = GetPrefabPool(prefab);
            if (pp == null)
            {
                pp = new PrefabPool(prefab) { preloadAmount = 0 };
                CreatePrefabPool(pp);
            }
            Transform inst = pp.Take(pos, rot);
            if (parent != null) inst.SetParent(parent, true);
            else if (!dontReparent && inst.parent != group) inst.SetParent(group, true);
            inst.gameObject.SetActive(true);
            inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return inst;
        }

        // Throws KeyNotFoundException for a prefab name the pool does not know.
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            return Spawn(prefabs[prefabName], pos, rot, parent);
        }

        public void Despawn(Transform instance)
        {
            PrefabPool pp = prefabPools.Find(p => p.spawned.Contains(instance));
            if (pp == null)
            {
                Debug.LogError(string.Format("SpawnPool {0}: {1} was not spawned by this pool", poolName, instance == null ? "null" : instance.name));
                return;
            }
            instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            if (!dontReparent) instance.SetParent(group, false);
            instance.gameObject.SetActive(false);
            pp.Return(instance);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnAfter(instance, seconds));
        }

        IEnumerator DespawnAfter(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }

        public void DespawnAll()
        {
            foreach (PrefabPool pp in prefabPools)
                foreach (Transform inst in pp.spawned.ToArray())
                    if (inst != null) Despawn(inst);
        }
    }
}
