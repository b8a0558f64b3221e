/*
 * Wraps a prefab's particle systems as a playable effect with optional sound. AttachEffectScript
 * picks the concrete type: EffectTriad when EffectTriad.IsTriad accepts the root, otherwise
 * EffectOne. EffectOne sets itself up in Awake by collecting every child ParticleSystem, recording
 * which ones began active and hiding them all. StartEffect then waits one frame, shows those
 * children, polls each frame until none is playing and raises OnFinished. EndEffect, ForceDestroy
 * and OnSpawned return the children to the hidden state, and ForceDestroy also raises OnFinished.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;


public abstract class EffectBase : MonoBehaviour {
    public string KeyName;
    protected Action<EffectBase> onFinished;
    /// <summary>
    /// Listeners are stored in the protected onFinished delegate so that subclasses can invoke it
    /// directly and clear it when reused.
    /// </summary>
    public event Action<EffectBase> OnFinished {
        add { onFinished += value; }
        remove { onFinished -= value; }
    }
    protected bool initialized { get; set; }

    public abstract void Initialize(string effectName);
    protected abstract void FindChildEffects();
    protected abstract void DeactivateAllEffects();
    public abstract IEnumerator StartEffect(float delay);
    public abstract IEnumerator EndEffect();
    public abstract bool ShouldBeManaged();
    public abstract void ForceDestroy();
    public static EffectBase AttachEffectScript(GameObject prefabRoot) {
        if (EffectTriad.IsTriad(prefabRoot)) {
            return prefabRoot.AddComponent<EffectTriad>();
        }

        return prefabRoot.AddComponent<EffectOne>();
    }

    /// <summary>
    /// Each child particle material gets the shader named with the "_NoZTest" suffix; a material
    /// whose variant cannot be found keeps its current shader.
    /// </summary>
    protected void ReplaceShader() {
        ParticleSystemRenderer[] renderers = GetComponentsInChildren<ParticleSystemRenderer>();
        foreach (ParticleSystemRenderer renderer in renderers) {
            foreach (Material matrial in renderer.materials) {
                string shaderName = matrial.shader.name;
                Shader newShader = null;
                newShader = Shader.Find(shaderName + "_NoZTest");
                if (null == newShader) {
                    continue;
                }

                matrial.shader = newShader;
            }
        }
    }

    public abstract int AddPlayCount();
    public abstract int ReleasePlayCount();
    public abstract void SetEffectSoundInfo(string effectName);
}

public static class EffectConst {
    public static readonly string BIRTH_NAME = "Birth";
    public static readonly string RUN_NAME = "Run";
    public static readonly string DEATH_NAME = "Death";
}

public class EffectOne : EffectBase {
    private ParticleSystem[] particles;
    private bool[] particlesActiveState;
    private string debugName;
    private FmodEffectSoundPlayer soundPlayer;

    /// <summary>
    /// Once this has run, later Initialize calls return at once, so the sound player keeps the
    /// GameObject name passed here.
    /// </summary>
    void Awake() {
        initialized = false;
        Initialize(name);
    }

    public override void Initialize(string effectName) {
        if (initialized) {
            return;
        }

        debugName = name;

        FindChildEffects();
        DeactivateAllEffects();
        SetEffectSoundInfo(effectName);
        initialized = true;
    }


    protected override void FindChildEffects() {
        particles = GetComponentsInChildren<ParticleSystem>();
        // With no particle systems the state array stays null; the loops elsewhere still work
        // because they run zero times, and StartEffect then raises OnFinished after its first
        // poll.
        if (0 == particles.Length) {
            return;
        }

        particlesActiveState = new bool[particles.Length];
    }

    protected override void DeactivateAllEffects() {
        for (int i = 0; i < particles.Length; i++) {
            if (null == particles[i])
                continue;

            // Records each child's own active flag once, during initialization, before hiding it,
            // so StartEffect later reactivates only the children that began active.
            if (false == initialized)
                particlesActiveState[i] = particles[i].gameObject.activeSelf;
            particles[i].gameObject.SetActive(false);
            particles[i].Stop();
            particles[i].Clear();
        }
    }

    public override IEnumerator StartEffect(float delay) {
        yield return null; // 한 레퍼런스에 한틱: EffectLauncher.PlayReference()

        if (null == particles) {
            yield break;
        }

        if(null != soundPlayer)
            soundPlayer.Play();

        for (int i = 0; i < particles.Length; i++) {
            if (null == particles[i])
                continue;

            if (particlesActiveState[i]) {
                particles[i].gameObject.SetActive(true);
                particles[i].Play();
            }
        }

        // Polls once per frame and ends on the first frame where no child reports isPlaying, so
        // OnFinished waits for the longest-running child; a destroyed child ends the coroutine
        // without raising OnFinished.
        while (true) {
            yield return null;

            bool isAllPlaying = false;
            for (int i = 0; i < particles.Length; i++) {
                if (null == particles[i]) {
                    yield break;
                }

                if (particles[i].isPlaying) {
                    isAllPlaying = true;
                    break;
                }
            }

            if (false == isAllPlaying) {
                break;
            }
        }

        if (null != onFinished) {
            onFinished(this);
        }
    }

    public override IEnumerator EndEffect() {
        if(null != soundPlayer)
            soundPlayer.Stop();

        DeactivateAllEffects();
        yield break;
    }

    // Birth, Run, Death 이펙트는 미리 생성시키지 않는다.
    public override bool ShouldBeManaged() {
        return false;
    }

    public override void ForceDestroy() {
        // Stopping coroutines first keeps a running StartEffect from raising OnFinished again
        // after this call has done so.
        StopAllCoroutines();
        DeactivateAllEffects();

        if (null != onFinished) {
            onFinished(this);
        }
    }

    /// <summary>
    /// Returns a constant and stores no count; ReleasePlayCount likewise always returns 0.
    /// </summary>
    public override int AddPlayCount() {
        return 1;
    }

    public override int ReleasePlayCount() {
        return 0;
    }
    public override void SetEffectSoundInfo(string effectName) {
        // AddMissingComponent reuses an FmodEffectSoundPlayer already on this GameObject instead
        // of adding a second one.
        soundPlayer = NGUITools.AddMissingComponent<FmodEffectSoundPlayer>(this.gameObject);
        soundPlayer.SetSoundInfo(effectName, false, true);
    }

    /// <summary>
    /// Clearing listeners drops subscribers left from an earlier use of this instance before it
    /// plays again.
    /// </summary>
    void OnSpawned() {
        onFinished = null;
        DeactivateAllEffects();
    }
}
