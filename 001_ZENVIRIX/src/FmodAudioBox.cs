/*
 * MonoBehaviour that plays one FMOD event, chosen by bank and event name, when it is enabled and
 * stops it when it is disabled, with FmodAudioController doing the loading and playback. While it
 * holds an instance and is not flagged as HUD, FixedUpdate moves the sound to the object's
 * position. SetSoundInfo fills the names from monster audio data and needs OnEnable to have set
 * the controller first.
 */
using UnityEngine;

public class FmodAudioBox : MonoBehaviour {
    public bool IsOneShot;
    public bool DestroySound;

    public int BankIndex;
    public int SoundIndex;
    public string BankName;
    public string SoundName;
    public float ParamValue;
    bool isHUD = false;
    bool MonsterSound = false;

    FmodAudioController controller;
    FMOD.Studio.EventInstance evt;

    void FixedUpdate() {
        // One-shot events drop their handle right after start, so they stay where they began.
        if (evt != null && !isHUD) {
            FMOD.ATTRIBUTES_3D attributes = FMODUnity.RuntimeUtils.To3DAttributes(this.transform.position);
            evt.set3DAttributes(attributes);
        }
    }

    void OnEnable() {
        if (controller == null) {
            controller = FmodAudioController.Instance;
        }

        PlaySound();
    }

    void OnDisable() {
        StopSound();
    }

    public void SetSoundInfo(MonsterAudioData data) {
        if (controller == null) {
            return;
        }

        BankName = FmodHwal2Helper.ConvertBankName(data.audioBank);
        // Indexes BankInfoList directly, so an unknown converted bank name throws
        // KeyNotFoundException.
        BankIndex = controller.BankInfoList[BankName].BankIndex;
        SoundName = data.audioName;
        SoundIndex = controller.GetEventIndex(BankName, SoundName);
        ParamValue = data.paramValue;
        isHUD = data.isNot3DSound;
        MonsterSound = true;
    }

    public void PlaySound() {
        if (StringUtilEx.IsNullOrEmpty(BankName) || StringUtilEx.IsNullOrEmpty(SoundName)) {
            return;
        }

        // Only PLAYING counts as playing, so an instance that is still STARTING is stopped and
        // created again.
        if (checkPlayState() == true) {
            return;
        }

        StopSound();

        evt = controller.playSound(BankName, SoundName, ParamValue, transform.position);
        if (evt == null) {
            return;
        }

        // Monster sounds are registered so that the controller's StopLoopSound can stop them.
        if (MonsterSound == true)
            controller.AddLoopSoundList(ref evt);

        // Releasing at once lets the event finish on its own, but this box can no longer stop it.
        if (IsOneShot) {
            evt.release();
            evt = null;
        }
    }

    public void StopSound() {
        if (evt == null) {
            return;
        }

        FMOD.Studio.PLAYBACK_STATE state;
        evt.getPlaybackState(out state);
        // Only an active instance is stopped, but the handle is released in every state.
        if (state == FMOD.Studio.PLAYBACK_STATE.PLAYING || state == FMOD.Studio.PLAYBACK_STATE.STARTING || state == FMOD.Studio.PLAYBACK_STATE.SUSTAINING) {
            evt.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        }

        evt.release();
        evt = null;
    }

    bool checkPlayState() {
        if (evt == null) {
            return false;
        }

        FMOD.Studio.PLAYBACK_STATE state;
        evt.getPlaybackState(out state);
        if (state != FMOD.Studio.PLAYBACK_STATE.PLAYING) {
            return false;
        }
        return true;
    }
}
