/*
 * Makes sure the object has a UIWidget and anchors it to the nearest UIPanel above it.
 * ExecuteInEditMode makes this also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIAnChorConect : MonoBehaviour {

    UIWidget widget;
    // Use this for initialization
    void Start ()
    {
        widget = transform.GetComponent<UIWidget>();
        if( widget == null)
        {
            widget = gameObject.AddComponent<UIWidget>();
        }
        // Widgets that are already anchored, or that cannot be anchored, keep their current
        // settings.
        if (widget.canBeAnchored && widget.isAnchored == false)
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(transform);
            if (panel != null)
                widget.SetAnchor(panel.cachedGameObject);
        }
    }
}
