/*
 * Component with no members; its only effect is requiring an AnimationSystem on its object.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerProjectile : MonoBehaviour
{
}
