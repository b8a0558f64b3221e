/*
 * Keeps loaded Unity assets in memory, keyed first by the requested type and then by asset path.
 * Cache loads through ResourceLoader once per type and path. Load only returns what Cache stored
 * and gives null otherwise. ClearAll empties everything.
 */
using UnityEngine;
using System;
public class ResourceCacher : UnitySingleton<ResourceCacher>
{
    System.Collections.Generic.Dictionary<Type, System.Collections.Generic.Dictionary<string, UnityEngine.Object>> m_assetDictionary
    = new System.Collections.Generic.Dictionary<Type, System.Collections.Generic.Dictionary<string, UnityEngine.Object>>();

    /// <summary>
    /// Returns false in two cases: the asset is already cached, or loading gave null. A failed load
    /// is not remembered, so a later call tries again.
    /// </summary>
    public bool Cache<T>(string assetPath, string bundleName) where T : UnityEngine.Object
    {
        if (m_assetDictionary.ContainsKey(typeof(T)) && m_assetDictionary[typeof(T)].ContainsKey(assetPath))
            return false;

        T asset = ResourceLoader.LoadType<T>(assetPath, bundleName);

        if (asset == null)
        {
            return false;
        }
        else
        {
            if (!m_assetDictionary.ContainsKey(typeof(T)))
                m_assetDictionary.Add(typeof(T), new System.Collections.Generic.Dictionary<string, UnityEngine.Object>());

            m_assetDictionary[typeof(T)].Add(assetPath, asset);
        }

        return true;
    }

    public T Load<T>(string assetPath) where T : UnityEngine.Object
    {
        if (!m_assetDictionary.ContainsKey(typeof(T)))
            return null;

        if (!m_assetDictionary[typeof(T)].ContainsKey(assetPath))
            return null;

        // The same path cached under a different T is a separate entry.
        return m_assetDictionary[typeof(T)][assetPath] as T;
    }

    public void ClearAll()
    {
        var itr = m_assetDictionary.GetEnumerator();
        while(itr.MoveNext())
        {
            itr.Current.Value.Clear();
        }
        m_assetDictionary.Clear();
    }
}
