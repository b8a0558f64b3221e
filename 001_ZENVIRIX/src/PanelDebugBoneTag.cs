/*
 * Debug panel holding a name-tag template and bone-to-tag transform pairs; Start deactivates its
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelDebugBoneTag : MonoBehaviour
{
    public GameObject NameTagSample = null;

    bool showTag;
    List<KeyValuePair<WeightNodeInfo<Transform>, Transform>> listBoneTrTagTr;

    void Start()
    {
        gameObject.SetActive(false);
    }
}
