/*
 * Wraps the GameObject's legacy Animation component so that every play also drives an
 * FmodEffectSoundPlayer keyed by the clip name. Awake caches the component and its clip states in
 * order. That list feeds PlayForMode, which either plays the first clip once or, in SequencePlay,
 * plays every clip in turn through a coroutine and then calls the finish callback. SoundModes
 * decides per clip whether its sound starts with the clip or waits for EventSoundPlay. AddEvent
 * and AddEndEvent put one animation event on a clip that calls OnEventCallBack, which runs the
 * single stored callback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnimationWrapper : MonoBehaviour {
    // 재생 모드
    public enum AnimationPlayMode {
        None,
        SequencePlay
    }

    public enum AnimationSoundMode {
        StartPlay,
        EventPlay
    }

    [SerializeField]
    private AnimationPlayMode PlayMode;
    [SerializeField]
    private AnimationSoundMode[] SoundModes;

    // 배틀일때 플레이 할건지 - 테스트나 상점미리보기는 사운드 OFF
    [SerializeField]
    private bool IsBattle = true;

    private string clipName;
    private FmodEffectSoundPlayer effectSoundPlayer;
    /// <summary>
    /// The initial value is replaced in Awake by the Animation found on the same GameObject.
    /// </summary>
    private Animation oriAnimation = new Animation();
    private List<AnimationState> animationStats = new List<AnimationState>();
    private System.Action OnFinish;
    private System.Action EventCallBack;

    public bool IsPlaying {
        get { 
            if (oriAnimation != null) {
                return oriAnimation.isPlaying;
            }
            return false;
        }
    }

    /// <summary>
    /// Hides the inherited enabled member and forwards to the Animation component; when that
    /// component plays automatically, turning it on restarts play with its own wrap mode and
    /// turning it off stops both clip and sound.
    /// </summary>
    public bool enabled {
        get {
            if(oriAnimation != null) {
                return oriAnimation.enabled;
            }
            return false;
        }
        set {
            if (oriAnimation != null) {
                oriAnimation.enabled = value;
                // Play after OnEnable
                if(oriAnimation.playAutomatically) {
                    if (value)
                        Play(oriAnimation.wrapMode);
                    else
                        Stop();
                }
            }
        }
    }

    public AnimationClip Clip {
        get { return oriAnimation.clip; }
        set { oriAnimation.clip = value; }
    }

    void Awake() {
        oriAnimation = gameObject.GetComponent<Animation>();
        foreach (AnimationState state in oriAnimation) {
            animationStats.Add(state);
        }
        // AddMissingComponent reuses a sound player already on the object or adds one.
        effectSoundPlayer = NGUITools.AddMissingComponent<FmodEffectSoundPlayer>(gameObject);
    }

    void OnEnable() {
        if (oriAnimation != null && oriAnimation.enabled
            && oriAnimation.playAutomatically) {
            Play(oriAnimation.wrapMode);
        }
    }

    void OnDisable() {
        Stop();
    }

    public void SetAnimaitionEnable(bool enable) {
        oriAnimation.enabled = enable;
        if (!oriAnimation.playAutomatically)
            return;

        if (enable)
            Play(oriAnimation.wrapMode);
        else
            Stop();
    }

    public void Rewind() {
        if (oriAnimation != null) {
            oriAnimation.Rewind();
        }
    }

    public void Play(WrapMode wrapMode) {
        if (oriAnimation != null && effectSoundPlayer != null) {
            Play();
            oriAnimation.wrapMode = wrapMode;
        }
    }

    public void Play() {
        if (oriAnimation != null && effectSoundPlayer != null) {
           
            // Sound info is only refreshed when the default clip has changed since the last play,
            // so repeated plays of the same clip reuse it.
            if (clipName != oriAnimation.clip.name) {
                clipName = oriAnimation.clip.name;
                effectSoundPlayer.SetSoundInfo(clipName, oriAnimation.playAutomatically, IsBattle);
            }
            oriAnimation.Play();
            effectSoundPlayer.Play();
        }
    }

    public void Play(string animation, WrapMode wrapMode) {
        if (oriAnimation != null && effectSoundPlayer != null) {
            Play(animation);
            oriAnimation.wrapMode = wrapMode;
        }
    }

    public void Play(string animation) {
        if (oriAnimation != null && effectSoundPlayer != null) {
            // The named overload always sets the sound info and records the name, so a later
            // parameterless Play compares against it.
            clipName = animation;
            effectSoundPlayer.SetSoundInfo(animation, oriAnimation.playAutomatically, IsBattle);
                       
            oriAnimation.Play(animation);
            effectSoundPlayer.Play();
        } 
    }

    /// <summary>
    /// Does nothing, and never calls onFinish, when there is no Animation, no sound player or no
    /// cached clip state; the callback is still stored.
    /// </summary>
    public void PlayForMode(System.Action onFinish = null) {
        OnFinish = onFinish;
        if (oriAnimation != null && effectSoundPlayer != null && 0 < animationStats.Count) {
            if (PlayMode == AnimationPlayMode.None) {
                NonePlay();
            } else if (PlayMode == AnimationPlayMode.SequencePlay) {
                SequencePlay();
            }
            else
            {
                PlayAtOnce();
            }
        }
    }

    private void PlayAtOnce() { 
        
    }
    

    private void NonePlay() {
        if (animationStats.Count == 0)
            return;

        // Only the first cached clip plays, and onFinish runs at once rather than when the clip
        // ends.
        SoundPlayForMode(0);
        oriAnimation.Play(animationStats[0].clip.name);
        if (OnFinish != null) {
            OnFinish();
        }
    }

    private void SequencePlay() {
        StartCoroutine(StartSequencePlay());
    }

    private IEnumerator StartSequencePlay() {
        for (int i = 0; i < animationStats.Count; ++i) {            
            SoundPlayForMode(i);
            // playAfterQueued()를 통한 차례대로  진행이 않되므로...
            oriAnimation.wrapMode = animationStats[i].clip.wrapMode;
            oriAnimation.Play(animationStats[i].clip.name);             
            // Waits frame by frame until this clip stops playing; a clip whose wrap mode loops
            // keeps the sequence waiting on it until it is stopped.
            yield return WhilePlaying(animationStats[i].clip.name);
        }
        if (OnFinish != null) {
            OnFinish();
        }
    }

    void SoundPlayForMode(int index) {
        // Clips past the end of SoundModes start their sound with the clip; EventPlay clips are
        // left for EventSoundPlay.
        if (SoundModes.Length <= index) {
            effectSoundPlayer.SetSoundInfo(animationStats[index].clip.name, oriAnimation.playAutomatically, IsBattle);
            effectSoundPlayer.Play();
        }
        else if (SoundModes[index] == AnimationSoundMode.StartPlay) {
            effectSoundPlayer.SetSoundInfo(animationStats[index].clip.name, oriAnimation.playAutomatically, IsBattle);
            effectSoundPlayer.Play();
        }
    }

    public void EventSoundPlay(string animation) {
        effectSoundPlayer.SetSoundInfo(animation, oriAnimation.playAutomatically, IsBattle);
        effectSoundPlayer.Play();
    }

    private IEnumerator WhilePlaying(string animation) {
        while (oriAnimation.IsPlaying(animation)) {
            yield return null;
        }
    }

    public void Stop() {
        if(oriAnimation != null && effectSoundPlayer != null)
        {
            oriAnimation.Stop();
            effectSoundPlayer.Stop();
        }        
    }

    public AnimationState GetClip(string targetClipName)
    {
        // Matches on the state name, returning null when none matches.
        return animationStats.FirstOrDefault(state => state.name.Equals(targetClipName));
    }

    public void AddEndEvent(string targetClipName, System.Action eventCallBack)
    {
        EventCallBack = eventCallBack;
        var clip = GetClip(targetClipName);

        if(clip != null && eventCallBack != null)
        {
            var evt = new AnimationEvent();
            evt.time = clip.length;
            evt.functionName = "OnEventCallBack";
            // All existing events on the clip are removed first, so the end event is the only one.
            clip.clip.events = new UnityEngine.AnimationEvent[0];
            clip.clip.AddEvent(evt);
        }
    }

    public void AddEvent(string targetClipName, int frame, System.Action eventCallBack)
    {
        var clip = GetClip(targetClipName);

        if (clip != null)
        {
            EventCallBack = eventCallBack;
            var evtCount = clip.clip.events;
            // Existing events are cleared before the new one is added, so the clip holds only this
            // event.
            if(0 < evtCount.Length)
            {
                var evtObs = evtCount.ToList();
                evtObs.Clear();
                clip.clip.events = evtObs.ToArray();
            }
            var evt = new AnimationEvent();
            // The frame is turned into seconds using the clip's frame rate.
            evt.time = frame / clip.clip.frameRate;
            evt.functionName = "OnEventCallBack";
            // FoldOut을 위해서 초기화
            clip.clip.events = null;
            clip.clip.AddEvent(evt);
        }
    }

    /// <summary>
    /// Called by name from the animation events added above; it runs whichever callback AddEvent or
    /// AddEndEvent stored last, so one callback serves all clips.
    /// </summary>
    public void OnEventCallBack()
    {
        if(EventCallBack != null)
        {
            EventCallBack();
        }
    }
}
