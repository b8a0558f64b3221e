/*
 * Pairs a cut scene prefab with its trigger, plus an Instance object hidden from the inspector.
 */
using UnityEngine;

[System.Serializable]
public class CutSceneData
{
    public CutSceneSystem prefab;
    public CutSceneAniTrigger trigger;

    [HideInInspector] public GameObject Instance;
}
