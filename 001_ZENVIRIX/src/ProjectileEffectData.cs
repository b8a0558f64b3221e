/*
 * Holds per-projectile delay and speed values; SpeedUpRate starts at 1.
 */
using UnityEngine;

public class ProjectileEffectData : MonoBehaviour
{
    public float ShowDelayTime;
    public float MoveDelayTime;
    public float Velocity;

    private float speedUpRate = 1.0f;
    public float SpeedUpRate
    {
        get { return speedUpRate; }
        set { speedUpRate = value; }
    }
}
