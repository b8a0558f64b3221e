/*
 * Extends the base time-scale manager so that a play-speed change also reaches Animators, legacy
 * Animations and ParticleSystems found under the map object, the battle field and the UI camera,
 * plus the "MapFx" object for particles. Each kind of component is collected on first use and kept
 * in a list until Clear empties it, so objects created after that first scan are not affected
 * until Clear forces a rescan. Pause saves the current rate and sets speed 0, and Resume restores
 * the saved rate, so the two are meant to be called in that order.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeScaleManager : BaseTimeScaleManager
{
    private List<Animator> m_animatorList = new List<Animator>();
    private List<Animation> m_animationList = new List<Animation>();
    private List<ParticleSystem> m_particleSystemList = new List<ParticleSystem>();

    /// <summary>
    /// Backing field for Instance, resolved on first access and reused afterwards.
    /// </summary>
    private static TimeScaleManager timeScaleMgrInstance = null;

    public static TimeScaleManager Instance
    {
        get
        {
            // First looks for an existing TimeScaleManager in the scene, and only if none exists
            // creates a new GameObject named "TimeScaleManager" carrying one.
            if (timeScaleMgrInstance == null)
            {
                timeScaleMgrInstance = FindObjectOfType(typeof(TimeScaleManager)) as TimeScaleManager;
                if (timeScaleMgrInstance == null)
                {
                    GameObject g = new GameObject { name = "TimeScaleManager" };
                    timeScaleMgrInstance = g.AddComponent<TimeScaleManager>();
                }
            }
            return timeScaleMgrInstance;
        }
    }

    /// <summary>
    /// Rate saved by Pause and read by Resume; if Resume runs without an earlier Pause it holds the
    /// float default 0, so speed stays at 0.
    /// </summary>
    private float pauseTimeScaleRateBackup
    {
        get;
        set;
    }

    public override void SetPlaySpeed(float value)
    {
        base.SetPlaySpeed(value);

        // Passes on timeScaleRate as set by the base call, not the raw argument, so children get
        // the same rate the base class stores.
        SetModelAnimationPlaySpeed(timeScaleRate);
        SetFxPlaySpeed(timeScaleRate);
    }

    public void Pause()
    {
        // Must be read before SetPlaySpeed(0) overwrites timeScaleRate, or Resume would restore 0.
        pauseTimeScaleRateBackup = timeScaleRate;
        SetPlaySpeed(0.0f);
    }

    public void Resume()
    {
        SetPlaySpeed(pauseTimeScaleRateBackup);
    }

    public void SetModelAnimationPlaySpeed(float value)
    {
        // Scans only while the list is empty, including inactive children (true); if all sources
        // yield nothing the scan repeats on every call.
        if (m_animatorList.Count == 0)
        {
            m_animatorList.AddRange(UnitySingleton<MapEngine>.Instance.MapObject.GetComponentsInChildren<Animator>(true));
            m_animatorList.AddRange(UnitySingleton<BattleField>.Instance.GetComponentsInChildren<Animator>(true));
            m_animatorList.AddRange(UICamera.mainCamera.GetComponentsInChildren<Animator>(true));
        }
        for (int i = 0; i < m_animatorList.Count; ++i)
        {
            m_animatorList[i].speed = value;
        }

        if (m_animationList.Count == 0)
        {
            m_animationList.AddRange(UnitySingleton<MapEngine>.Instance.MapObject.GetComponentsInChildren<Animation>(true));
            m_animationList.AddRange(UnitySingleton<BattleField>.Instance.GetComponentsInChildren<Animation>(true));
            m_animationList.AddRange(UICamera.mainCamera.GetComponentsInChildren<Animation>(true));
        }
        for (int i = 0; i < m_animationList.Count; ++i)
        {
            // Legacy Animation speed is held per clip, so each AnimationState on the component is
            // set separately.
            foreach (AnimationState state in m_animationList[i])
            {
                state.speed = value;
            }
        }
    }

    public void SetFxPlaySpeed(float value)
    {
        if (m_particleSystemList.Count == 0)
        {
            m_particleSystemList.AddRange(UnitySingleton<MapEngine>.Instance.MapObject.GetComponentsInChildren<ParticleSystem>(true));
            // Requires an active GameObject named "MapFx" in the scene when this first scan runs.
            m_particleSystemList.AddRange(GameObject.Find("MapFx").GetComponentsInChildren<ParticleSystem>(true));
            m_particleSystemList.AddRange(UnitySingleton<BattleField>.Instance.GetComponentsInChildren<ParticleSystem>(true));
            m_particleSystemList.AddRange(UICamera.mainCamera.GetComponentsInChildren<ParticleSystem>(true));
        }
        for (int i = 0; i < m_particleSystemList.Count; ++i)
        {
            m_particleSystemList[i].playbackSpeed = value;
        }
    }

    public void Clear()
    {
        // Dropping the cached lists makes the next speed change rescan the scene, for example
        // after new map objects are loaded.
        m_animatorList.Clear();
        m_animationList.Clear();
        m_particleSystemList.Clear();
    }
}
