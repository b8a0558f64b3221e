/*
 * Serialized asset data that pairs each UI window type with its prefab name and a hide-or-destroy
 * flag, split into a common list and a PvE list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UIWindowInfo
{
    public EUIType type;
    public string prefabName;
    public bool bHideDestroy;
}

public class PrefabUIInfos : ScriptableObject
{
    public List<UIWindowInfo> commonPrefabs = null;
    public List<UIWindowInfo> pvePrefabs = null;
}
