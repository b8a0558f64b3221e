/*
 * Sets a layer on a transform and on every descendant, depth first, except that objects named
 * FX_BlobShadow get ShadowLayer; their children still get the given layer.
 */
using UnityEngine;

public class MonsterUtility
{
    public static void ChangeLayersRecursively(Transform trans, int layerNo)
    {
        if (trans.gameObject.name == MonsterConstants.BlobShadowName)
        {
            trans.gameObject.layer = MonsterConstants.ShadowLayer;
        }
        else
        {
            trans.gameObject.layer = layerNo;
        }
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, layerNo);
        }
    }
}
