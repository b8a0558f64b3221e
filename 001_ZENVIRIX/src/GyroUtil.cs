/*
 * Hands a player's status to the accelerometer camera's smooth setting transition.
 */
using UnityEngine;

public static class GyroUtil
{
    public static void ApplyGyroParameters(c_BattlePlayerStatus playerStatus)
    {
        UnitySingleton<AccelerometerCamera>.Instance.SmoothSettingTransition(playerStatus);
    }
}
