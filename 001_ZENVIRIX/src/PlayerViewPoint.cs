/*
 * Exposes one inspector-assigned transform for other components to read.
 */
using UnityEngine;

public class PlayerViewPoint : MonoBehaviour
{
    public Transform ViewPointTransform;
}
