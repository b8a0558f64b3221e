/*
 * Inspector-filled array of effect data, on an object that must also carry an AnimationSystem.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerFx : MonoBehaviour
{
    public MonsterFxData[] fxs;
}
