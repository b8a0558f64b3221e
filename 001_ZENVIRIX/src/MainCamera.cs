/*
 * Singleton wrapper around the main Camera that exposes it to other components and switches image
 * effects on and off. Awake stores the Camera and adds an FMOD Studio listener. Grayscale and
 * sepia components are added on first use. The radial blur uses an existing FxRadialBlur
 * component, and Update fades it in over a timed window through a small parameter struct.
 */
using UnityEngine;

[AddComponentMenu("UI/Effect/MainCamera_Effect")]
public class MainCamera : UnitySingleton<MainCamera> {

    public Camera camera { get; private set; }

    UnityStandardAssets.ImageEffects.Grayscale grayEffect;
    UnityStandardAssets.ImageEffects.SepiaTone sepiaEffect;
    UnityStandardAssets.ImageEffects.FxRadialBlur radialBlurEffect;

    RadialEffectParam radialParameter;


    protected override void Awake() {

        base.Awake();
        // When the singleton base marks this instance as a duplicate, setup is skipped.
        if (isAwakeDestroy) {
            return;
        }

        camera = GetComponent<Camera>();

        // Puts the FMOD Studio listener on the main camera, so 3D audio is heard from the camera's
        // position.
        gameObject.AddComponent<FMODUnity.StudioListener>();
    }


    public void SetEnable(bool bEnable) {

        if (camera != null) {
            camera.enabled = bEnable;
        }
    }


    public void SetGray(bool enable) {

        if (grayEffect == null) {
            // The effect component is added on first use only and then toggled on later calls.
            grayEffect = NGUITools.AddMissingComponent<UnityStandardAssets.ImageEffects.Grayscale>(gameObject);
        }

        grayEffect.enabled = enable;
    }


    public void SetSepia(bool bSetSepia) {

        if (sepiaEffect == null) {
            sepiaEffect = NGUITools.AddMissingComponent<UnityStandardAssets.ImageEffects.SepiaTone>(gameObject);
        }
        sepiaEffect.enabled = bSetSepia;
    }


    public void SetRadialBlur(bool enable, Transform target, float time, float fadeOutTime) {

        // On quality level 0 the blur request is ignored entirely.
        if (Singleton<OptionInfo>.I.Quality > 0) {

            radialParameter.bRadialEffect = true;
            
            if(radialBlurEffect == null) {
                // Looks the blur up on this object but does not add one, unlike the grayscale and
                // sepia effects.
                radialBlurEffect = gameObject.GetComponent< UnityStandardAssets.ImageEffects.FxRadialBlur>();
            }

            radialBlurEffect.enabled = enable;

            radialParameter.LifeTime = 0;
            radialParameter.PeriodTime = time;
            radialParameter.FadeOutTime = fadeOutTime;
            // Density starts at 0 and stays there until Update reaches the fade window.
            radialBlurEffect.Density = 0;
            radialBlurEffect.targetTrans = target;
        }
    }


    private void OnDisable() {
    }


    protected override void OnDestroy() {
        base.OnDestroy();
    }


    void Update() {

        if (radialParameter.bRadialEffect == false) {
            return;
        }

        radialParameter.LifeTime += Time.deltaTime;

        // Despite its name, this is the moment the fade window begins: PeriodTime minus
        // FadeOutTime.
        float fadeOuTime = radialParameter.PeriodTime - radialParameter.FadeOutTime;

        if (fadeOuTime < radialParameter.LifeTime) {

            // Density grows as the time past that moment divided by the moment itself, capped at
            // 1. For example, with PeriodTime 2 and FadeOutTime 0.5 the window starts at 1.5, and
            // at LifeTime 1.8 the density is 0.3 / 1.5 = 0.2.
            var ratio = ((radialParameter.LifeTime - fadeOuTime) / fadeOuTime);
            radialBlurEffect.Density = Mathf.Min(1.0f, 1.0f * ratio);

            // 끝나는 시점에 Effect Disable
            if (radialParameter.PeriodTime < radialParameter.LifeTime) {
                radialBlurEffect.enabled = false;
                radialParameter.bRadialEffect = false;
            }
        }
    }


    /// <summary>
    /// Held as a value-type field and updated in place by SetRadialBlur and Update.
    /// </summary>
    struct RadialEffectParam {

        public bool bRadialEffect;
        public float PeriodTime;
        public float LifeTime;
        public float FadeOutTime;
    }
}
