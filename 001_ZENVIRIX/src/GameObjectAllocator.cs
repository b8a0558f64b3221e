/*
 * Static helpers that instantiate GameObjects and destroy them, loading the source either through
 * ResourceLoader or from asset bundles through AssetBundleManager. When a parent is given, the
 * clone is attached with worldPositionStays false and takes the parent's layer. The asset-bundle
 * loaders take the asset and then unload its bundle with DeleteMode.Delay before instantiating.
 * The async loaders return their result in two ways: AsyncAllocate uses a callback, and the UI
 * variants use the static fields asyncTempGo and asyncTempPopupGo. For the UI variants, the caller
 * reads the field after the coroutine ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PELVEDEX.AssetBundles;

public class GameObjectAllocator
{
    /// <summary>
    /// Holds only the latest result of AsyncAllocateUI, so two overlapping calls overwrite each
    /// other; asyncTempPopupGo does the same for AsyncAllocateUIPopup.
    /// </summary>
    public static GameObject asyncTempGo;
    public static GameObject asyncTempPopupGo;

    /// <summary>
    /// Returns null when the loaded asset is missing or is not a GameObject, because of the as
    /// cast. The clone is not renamed, so it keeps Unity's "(Clone)" suffix.
    /// </summary>
    public static GameObject ResAllocate(string path, Transform parent = null)
    {
        GameObject srcGo = ResourceLoader.Load(path) as GameObject;
        if (srcGo == null)
            return null;

        GameObject newGo = UnityEngine.Object.Instantiate(srcGo) as GameObject;

        if (parent != null)
        {
            // false keeps the prefab's local position, rotation and scale relative to the new
            // parent; the layer is copied to the root only, not to its children.
            newGo.transform.SetParent(parent, false);
            newGo.layer = parent.gameObject.layer;
        }

        return newGo;        
    }
    
    /// <summary>
    /// Unlike ResAllocate, this resets the clone's name to the prefab's name, dropping "(Clone)".
    /// </summary>
    public static GameObject Allocate(GameObject prefab, Transform parent = null)
    {
        if (prefab == null)
            return null;
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;

        if (parent != null)
        {
            go.transform.SetParent(parent, false);
            go.layer = parent.gameObject.layer;
        }

        return go;
    }

    /// <summary>
    /// Renames the object to prefabName, which can differ from the loaded prefab's own name. Unlike
    /// the other overloads, it does not copy the parent's layer.
    /// </summary>
    public static GameObject Allocate(string prefabName, string url, GameObject rootObj)
    {
        // If the prefab is not found, Allocate returns null and so does this method.
        GameObject go = Allocate(prefabName, url);
        if (go == null)
            return null;
        go.name = prefabName;
        if (rootObj != null)
        {
            go.transform.SetParent(rootObj.transform, false);
        }        

        return go;
    }

    /// <summary>
    /// Same as Allocate(prefabName, url), except the prefab comes from ResourceLoader.LoadPool
    /// instead of Load.
    /// </summary>
    public static GameObject AllocatePool(string prefabName, string url)
    {
        var prefab = ResourceLoader.LoadPool(prefabName, url);

        if (prefab == null)
        {
            return null;
        }

        return Allocate(prefab);
    }

    public static GameObject Allocate(string prefabName, string url)
    {
        var prefab = ResourceLoader.Load(prefabName, url);

        if (prefab == null)
        {
            return null;
        }

        return Allocate(prefab);
    }

    /// <summary>
    /// Resets local position, rotation and scale to identity; tm must not be null.
    /// </summary>
    public static void InitializeTransform(Transform tm)
    {
        tm.localPosition = Vector3.zero;  
        tm.localRotation = Quaternion.identity;
        tm.localScale = Vector3.one;
    }




    /// <summary>
    /// For non-UI objects, clears sharedMaterial on each renderer before destroying.
    /// GetComponentsInChildren without includeInactive skips inactive children, so their renderers
    /// keep their materials. The editor uses DestroyImmediate, which removes the object at once;
    /// builds use Destroy, which defers removal to the end of the frame.
    /// </summary>
    public static void Destroy(GameObject go, bool isUI = false)
    {
        if (go == null)
            return;

        if (!isUI)
        {
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; ++i)
            {
                if (renderers[i].sharedMaterial != null)
                {
                    renderers[i].sharedMaterial = null;
                }
            }
        }

        if (Application.isEditor)
            UnityEngine.Object.DestroyImmediate(go);
        else
            UnityEngine.Object.Destroy(go);

        go = null;
    }

    /// <summary>
    /// Behaves like Destroy with isUI false: it strips shared materials from active renderers, then
    /// destroys.
    /// </summary>
    public static void DestroyModel(GameObject go)
    {
        if (go == null)
            return;

        Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            if (renderers[i].sharedMaterial != null)
            {
                renderers[i].sharedMaterial = null;
            }
        }

        if (Application.isEditor)
            UnityEngine.Object.DestroyImmediate(go);
        else
            UnityEngine.Object.Destroy(go);

        go = null;
    }


    /// <summary>
    /// Loads synchronously (last argument false) and reads the asset at once. If the asset is null,
    /// Unity's Instantiate throws ArgumentException.
    /// </summary>
    public static GameObject AllocateUI(string prefabName, string url, Transform parentT = null, bool bInit = false)
    {
        GameObject asset = null;

        AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(url, prefabName, typeof(GameObject),false );
        asset = operation.GetAsset<GameObject>();
        AssetBundleManager.Instance.UnloadAssetBundle(url, DeleteMode.Delay);

        GameObject gameObj = UnityEngine.Object.Instantiate(asset);
        gameObj.name = prefabName;

        if (parentT != null)
        {
            Transform tr = gameObj.transform;
            tr.SetParent(parentT, false);
            // bInit resets only local position and scale, not rotation, and only when a parent was
            // given.
            if (bInit)
            {
                tr.localPosition = Vector3.zero;
                tr.localScale = Vector3.one;
            }
            gameObj.layer = parentT.gameObject.layer;
        }

        return gameObj;
    }

    /// <summary>
    /// Polls the load every 0.5 s, so completion can be noticed up to half a second late. The
    /// instance is stored in asyncTempGo rather than returned.
    /// </summary>
    public static IEnumerator AsyncAllocateUI(string prefabName, string url, Transform parentT = null, bool bInit = false)
    {
        GameObject prefab = null;
        AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(url, prefabName, typeof(GameObject), true);
        while (!operation.IsDone())
        {
            yield return new WaitForSeconds(0.5f);
        }
        prefab = operation.GetAsset<GameObject>();
        AssetBundleManager.Instance.UnloadAssetBundle(url, DeleteMode.Delay);

        GameObject gameObj = UnityEngine.Object.Instantiate(prefab);
        gameObj.name = prefabName;

        if (parentT != null)
        {
            Transform tr = gameObj.transform;
            tr.SetParent(parentT, false);
            if (bInit)
            {
                tr.localPosition = Vector3.zero;
                tr.localScale = Vector3.one;
            }
            gameObj.layer = parentT.gameObject.layer;
        }
        
        asyncTempGo = gameObj;
        
        yield return null;
    }

    
    /// <summary>
    /// Same as AsyncAllocateUI but writes asyncTempPopupGo, so a popup load and a UI load running
    /// together keep separate results.
    /// </summary>
    public static IEnumerator AsyncAllocateUIPopup(string prefabName, string url, Transform parentT = null, bool bInit = false)
    {
        GameObject prefab = null;
        AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(url, prefabName, typeof(GameObject), true);
        while (!operation.IsDone())
        {
            yield return new WaitForSeconds(0.5f);
        }
        prefab = operation.GetAsset<GameObject>();
        AssetBundleManager.Instance.UnloadAssetBundle(url, DeleteMode.Delay);

        GameObject gameObj = UnityEngine.Object.Instantiate(prefab);
        gameObj.name = prefabName;

        if (parentT != null)
        {
            Transform tr = gameObj.transform;
            tr.SetParent(parentT, false);
            if (bInit)
            {
                tr.localPosition = Vector3.zero;
                tr.localScale = Vector3.one;
            }
            gameObj.layer = parentT.gameObject.layer;
        }

        asyncTempPopupGo = gameObj;

        yield return null;
    }

    /// <summary>
    /// Polls every frame and hands the instance to cb before the final yield; cb must not be null.
    /// </summary>
    public static IEnumerator AsyncAllocate(string prefabName, string url, Action<GameObject> cb, Transform parentT = null, bool bInit = false)
    {
        GameObject prefab = null;
        AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(url, prefabName, typeof(GameObject), true);
        while (!operation.IsDone())
        {
            yield return null;
        }
        prefab = operation.GetAsset<GameObject>();
        AssetBundleManager.Instance.UnloadAssetBundle(url, DeleteMode.Delay);

        GameObject gameObj = UnityEngine.Object.Instantiate(prefab);
        gameObj.name = prefabName;

        if (parentT != null)
        {
            Transform tr = gameObj.transform;
            tr.SetParent(parentT, false);
            if (bInit)
            {
                tr.localPosition = Vector3.zero;
                tr.localScale = Vector3.one;
            }
            gameObj.layer = parentT.gameObject.layer;
        }

        cb(gameObj);
        yield return null;
    }
}
