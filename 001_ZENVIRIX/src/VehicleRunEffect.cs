/*
 * Controls a vehicle's running particle effect in response to RunEffectEvent, which it listens for
 * only while enabled. An inactive event discards any replacement effect and then shows or hides
 * the default RunEffect depending on isChange. An active change event carrying a prefab allocates
 * a replacement under RunEffectGameObject's parent. Once a replacement exists, EnableRunEffect
 * toggles it instead of the default.
 */
using UnityEngine;
using System.Collections;
using Events;

public class VehicleRunEffect : MonoBehaviour {
    public ParticleSystem RunEffect;
    public GameObject RunEffectGameObject;
    public GameObject ShadowFx;
    private GameObject addEffect = null;
    private bool isChangeFootEffect = false;

    void Awake() {
    }

    void OnEnable() {
        EventManager.AddListener<RunEffectEvent>(OnRunEffectChange);
    }

    void OnDisable() {
        EventManager.RemoveListener<RunEffectEvent>(OnRunEffectChange);
        // Returning the replacement to the allocator on disable keeps it from outliving this
        // component's event subscription.
        GameObjectAllocator.Destroy(addEffect, false);
    }

    public void EnableRunEffect(bool enable) {
        if (isChangeFootEffect && null != addEffect) {
            addEffect.SetActive(enable);
        }
        else {
            EnableEffect(RunEffect, enable);
        }
    }

    private void EnableEffect(ParticleSystem effect, bool enable) {
        effect.gameObject.SetActive(enable);
        if (enable) {
            effect.Play();
        } else {
            effect.Stop();
            effect.Clear();
        }
    }

    /// <summary>
    /// Plays the effect once and hides it again on the first frame it stops playing.
    /// </summary>
    IEnumerator ShowEffect(ParticleSystem effect) {
        effect.gameObject.SetActive(true);
        effect.Play();

        while(true) {
            yield return null;
            if(effect.isPlaying == false)
                break;
        }

        effect.gameObject.SetActive(false);
        effect.Stop();
        effect.Clear();
    }

    private void OnRunEffectChange(RunEffectEvent evt) {
        if (false == evt.isActive) {
            GameObjectAllocator.Destroy(addEffect, false);

            if (false == evt.isChange)
                EnableRunEffect(false);
            else
                EnableRunEffect(true);
        }
        else if (evt.isChange && null != evt.runFxPrefab) {
            ChangeRunEffect(evt.runFxPrefab);
        }
    }

    private void ChangeRunEffect(GameObject prefab) {
        //동일한 이펙트 선택시에는 변경안함.
        if (null != addEffect && prefab.name == addEffect.name)
            return;

        GameObjectAllocator.Destroy(addEffect, false);
        // On the first swap the flag is still false, so this hides the default RunEffect before
        // the replacement appears.
        EnableRunEffect(false);

        addEffect = GameObjectAllocator.Allocate(prefab, RunEffectGameObject.transform.parent);
        isChangeFootEffect = true;
    }
}
