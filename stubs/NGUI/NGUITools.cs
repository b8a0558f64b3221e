// Stand-in for the NGUI toolkit: NGUITools, helpers over the engine's object model.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Activates or deactivates the object.</summary>
    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>A new empty child object under the parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) Attach(parent, go);
        return go;
    }

    /// <summary>An instance of the prefab under the parent, with the parent's layer and a reset local transform.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null) Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>Destroys the object at the end of the frame, detaching a GameObject from its parent at once (as NGUI does).</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.SetParent(null);
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>Adds a box collider covering the widgets of the object, or resizes the one it has.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go) { return AddWidgetCollider(go, false); }

    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        UpdateWidgetCollider(box, considerInactive);
        return box;
    }

    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        UIWidget w = box.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3[] c = w.localCorners;
            box.center = (c[0] + c[2]) * 0.5f;
            box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, 0f);
        }
        else
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, box.transform, considerInactive);
            box.center = b.center;
            box.size = new Vector3(b.size.x, b.size.y, 0f);
        }
    }

    /// <summary>Tells the widgets under the object that their parent changed, so they find their panel again.</summary>
    public static void MarkParentAsChanged(GameObject go)
    {
        UIRect[] rects = go.GetComponentsInChildren<UIRect>();
        for (int i = 0; i < rects.Length; ++i) rects[i].ParentHasChanged();
    }

    /// <summary>The object's path from its root, names joined by '/'.</summary>
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null) return "";
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    /// <summary>The camera whose culling mask draws the layer: a UICamera's first, then any other.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        for (int i = 0; i < UICamera.list.Count; ++i)
        {
            Camera cam = UICamera.list[i].cachedCamera;
            if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        }
        Camera main = Camera.main;
        if (main != null && (main.cullingMask & layerMask) != 0) return main;
        Camera[] cams = Object.FindObjectsOfType<Camera>();
        for (int i = 0; i < cams.Length; ++i)
        {
            if (cams[i].enabled && (cams[i].cullingMask & layerMask) != 0) return cams[i];
        }
        return null;
    }
}
