/*
 * At Start, registers each inspector-set vibration entry as a vibration event on the required
 * AnimationSystem.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerVibration : MonoBehaviour
{
    public MonsterVibData[] vibDatas;

    private void Start()
    {
        var animPlayer = GetComponent<AnimationSystem>();

        foreach (var item in vibDatas)
        {
            animPlayer.AddVibEvent(item);
        }
    }
}
