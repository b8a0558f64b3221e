/*
 * Static helpers that start battle presentation through singletons. InitBattle passes the
 * GameManager's current scene to CutSceneManager. The two opening methods start the PvE or PvP
 * battle-start cut scene with a callback, then tell PlayerManager that the battle has been
 * entered.
 */
using System;

public static class CutSceneManagerUtil
{
    /// <summary>
    /// InitBattle
    /// </summary>
	public static void InitBattle()
	{
        SceneType sceneType = UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene();
        UnitySingletonPersistent<CutSceneManager>.Instance.SceneSelect(sceneType);
    }

    /// <summary>
    /// PvE 오프닝
    /// </summary>
    /// <param name="allOpeningEndCallback"></param>
    public static void PlayPveOpening(Action allOpeningEndCallback)
    {
        // Only the PvE path assigns the map engine's camera before its opening plays; the PvP path
        // leaves it as it is.
        UnitySingleton<MapEngine>.Instance.MainCamera = UnitySingleton<MainCamera>.Instance.camera;
        Singleton<BattleStartCutSceneManager>.Instance.PlayPveOpening(allOpeningEndCallback);
        Singleton<PlayerManager>.I.OnBattleEntry();
    }

    /// <summary>
    /// PvP 오프닝
    /// </summary>
    public static void PlayPvpOpening(Action allOpeningEndCallback)
    {
        Singleton<BattleStartCutSceneManager>.Instance.PlayPvpOpening(allOpeningEndCallback);
        Singleton<PlayerManager>.I.OnBattleEntry();
    }
}
