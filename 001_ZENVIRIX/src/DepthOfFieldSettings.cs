/*
 * Drives the DepthOfField component on this camera from the camera's field of view. StartDofEffect
 * has to run first: it records the battle mode, caches the camera and effect, and switches the
 * effect on through SetEnable, which ignores the call at quality levels below 2. While the effect
 * is enabled, Update resolves the first ModeSetting for that mode once. It then sets focal
 * distance and aperture by interpolating between that setting's MinZoom and MaxZoom values,
 * according to where the FOV lies between MinZoomFov and MaxZoomFov.
 */
using System;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(DepthOfField))]
[RequireComponent(typeof(Camera))]
public class DepthOfFieldSettings : MonoBehaviour
{
    [Serializable]
    public class DofSetting
    {
        public float FocalDistance;
        public float Aperture;
    }

    [Serializable]
    public class ModeSetting
    {
        public BattleMode BattleMode;
        public DepthOfFieldSettings.DofSetting MinZoom;
        public DepthOfFieldSettings.DofSetting MaxZoom;
    }

    public float MinZoomFov = 50f;
    public float MaxZoomFov = 15f;
    public DepthOfFieldSettings.ModeSetting[] ModeSettings;

    private float lastFov = -1f;
    private Camera cachedCamera;
    private DepthOfField cachedDof;
    private BattleMode battleMode;
    private bool enableEffect;

    /// <summary>
    /// Filled by SetupActiveModeSetting on the first successful lookup; once it is non-null the
    /// lookup is skipped.
    /// </summary>
    private DepthOfFieldSettings.ModeSetting activeModeSetting;

    public void StartDofEffect(BattleMode battleMode)
    {
        this.battleMode = battleMode;
        cachedCamera = GetComponent<Camera>();
        cachedDof = GetComponent<DepthOfField>();

        SetEnable(true);
    }

    public void SetEnable(bool enable)
    {
        // Below quality 2 neither the flag nor the component is touched, so enableEffect keeps its
        // false default and Update does nothing.
        if (Singleton<OptionInfo>.I.Quality < 2)
        {
            return;
        }
        enableEffect = enable;
        cachedDof.enabled = enable;
    }

    private void Update()
    {
        if (!enableEffect)
        {
            return;
        }

        if (!SetupActiveModeSetting())
        {
            return;
        }

        float fov = cachedCamera.fieldOfView;
        if (fov == lastFov)
        {
            return;
        }

        DepthOfFieldSettings.DofSetting minZoom = activeModeSetting.MinZoom;
        DepthOfFieldSettings.DofSetting maxZoom = activeModeSetting.MaxZoom;

        // InverseLerp clamps to 0..1 and handles the reversed range. With 50 and 15, a FOV of 32.5
        // gives 0.5, halfway between MinZoom and MaxZoom; 50 or wider gives 0, and 15 or narrower
        // gives 1.
        float factor = Mathf.InverseLerp(MinZoomFov, MaxZoomFov, fov);
        float focalDist = Mathf.Lerp(minZoom.FocalDistance, maxZoom.FocalDistance, factor);
        float aperture = Mathf.Lerp(minZoom.Aperture, maxZoom.Aperture, factor);
        cachedDof.focalDistance = focalDist;
        cachedDof.aperture = aperture;
    }

    private bool SetupActiveModeSetting()
    {
        if (activeModeSetting == null)
        {
            // When several entries share a battle mode, only the first in array order is used.
            activeModeSetting = Enumerable.FirstOrDefault(ModeSettings, (DepthOfFieldSettings.ModeSetting x) => x.BattleMode == battleMode);
            // With no match the effect is switched off; a later SetEnable(true) repeats the lookup
            // because activeModeSetting is still null.
            if (activeModeSetting == null)
            {
                BattleLog.LogError("No ModeSetting Found", new object[0]);
                cachedDof.enabled = false;
                enableEffect = false;
                return false;
            }
            cachedDof.enabled = true;
        }
        return true;
    }
}
