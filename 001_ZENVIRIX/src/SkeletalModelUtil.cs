/*
 * Locates named bones and meshes under a model root by matching object names against a regular
 * expression. The search covers only objects carrying a given component type: colliders for spine
 * and head bones, and renderers for the face and weapon. Each finder returns the first match, or
 * null if nothing matches.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public  static class SkeletalModelUtil
{
    public static Transform FindVehicleHead(Transform rootTr)
    {
        return FindWithRegex<Collider>(rootTr, "^Collider_V.* Head$");
    }

    public static Transform FindHumanSpine(Transform rootTr)
    {
        return FindWithRegex<Collider>(rootTr, "^Collider_H.* Spine$");
    }

    public static Transform FindBTypeSpine(Transform rootTr)
    {
        return FindWithRegex<Collider>(rootTr, "^Collider_MOB_Bip001 Spine1$");
    }

    public static Transform FindCTypeSpine(Transform rootTr)
    {
        return FindWithRegex<Collider>(rootTr, "^Collider_Cmob_Bip001 Spine1$");
    }

    public static Transform FindDTypeSpine(Transform rootTr)
    {
        return FindWithRegex<Collider>(rootTr, "^Collider_Boss_Bip001 Spine1$");
    }

    public static Transform FindFace(Transform rootTr)
    {
        return FindWithRegex<Renderer>(rootTr, "^FACE$");
    }

    public static Transform FindWeapon(Transform rootTr)
    {
        // Matches only renderers named exactly BOW or CROBOW.
        return FindWithRegex<Renderer>(rootTr, "^(BOW|CROBOW)$");
    }

    /// <summary>
    /// Builds the Regex on every call, then checks components in the order GetComponentsInChildren
    /// returns them: the root first, then children depth-first, skipping inactive objects by
    /// default. Returns the transform of the first component whose object name matches.
    /// </summary>
    public static Transform FindWithRegex<ComponentType>(Transform rootTr, string regex) where ComponentType : Component
    {
        var regexObj = new Regex(regex);
        var spines = rootTr.GetComponentsInChildren<ComponentType>();

        foreach (var spine in spines)
        {
            if (regexObj.IsMatch(spine.name))
            {
                return spine.transform;
            }
        }

        return null;
    }
}
