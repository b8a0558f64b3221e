using UnityEngine;

public class CameraCloneBehaviour : MonoBehaviour
{
    /// <summary>
    /// Distance to move the cloned camera by; this component only holds the value and never moves
    /// anything itself.
    /// </summary>
    public int CloneDistance; // 이동 시킬 거리
}
