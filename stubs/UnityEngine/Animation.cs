// Stand-in for the Unity engine: the legacy Animation component, its states, clips and events.
// States advance on the engine's clock each frame, fire the clips' events and apply the clips'
// Transform and GameObject-active curves; a clip asked for by a name the object lacks (its art is
// not shipped) is a blank clip of length 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public SendMessageOptions messageOptions { get; set; } = SendMessageOptions.RequireReceiver;
        public AnimationState animationState { get; internal set; }
    }

    public sealed class AnimationClip : Object
    {
        internal sealed class Binding { public string path; public Type type; public string property; public AnimationCurve curve; }
        // Replaced, never changed in place, so a copy made by Instantiate stays apart.
        AnimationEvent[] m_Events = new AnimationEvent[0];
        Binding[] m_Bindings = new Binding[0];

        public AnimationClip() { name = ""; }

        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public float length
        {
            get
            {
                float len = 0f;
                foreach (Binding b in m_Bindings) { Keyframe[] k = b.curve.keys; if (k.Length > 0) len = Math.Max(len, k[k.Length - 1].time); }
                return len;
            }
        }
        public AnimationEvent[] events
        {
            get { return (AnimationEvent[])m_Events.Clone(); }
            set { m_Events = value == null ? new AnimationEvent[0] : value.OrderBy(e => e.time).ToArray(); }
        }
        public void AddEvent(AnimationEvent evt)
        {
            if (evt == null) throw new ArgumentNullException("evt");
            events = m_Events.Concat(new[] { evt }).ToArray();
        }
        internal AnimationEvent[] EventList { get { return m_Events; } }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            var list = m_Bindings.Where(b => !(b.path == relativePath && b.type == type && b.property == propertyName)).ToList();
            if (curve != null) list.Add(new Binding { path = relativePath ?? "", type = type, property = propertyName, curve = curve });
            m_Bindings = list.ToArray();
        }
        public void ClearCurves() { m_Bindings = new Binding[0]; }

        // Puts the object at the clip's pose at a time: curves on Transform (localPosition / localScale /
        // localRotation / localEulerAngles parts) and GameObject m_IsActive; others have nothing to drive here.
        public void SampleAnimation(GameObject go, float time)
        {
            if (go == null) return;
            foreach (Binding b in m_Bindings)
            {
                Transform target = string.IsNullOrEmpty(b.path) ? go.transform : go.transform.Find(b.path);
                if (target == null) continue;
                float v = b.curve.Evaluate(time);
                if (b.type == typeof(GameObject) && b.property == "m_IsActive") { target.gameObject.SetActive(v > 0.5f); continue; }
                if (b.type != typeof(Transform)) continue;
                int dot = b.property.LastIndexOf('.');
                if (dot < 0) continue;
                string prop = b.property.Substring(0, dot), part = b.property.Substring(dot + 1);
                int axis = part == "x" ? 0 : part == "y" ? 1 : part == "z" ? 2 : part == "w" ? 3 : -1;
                if (axis < 0) continue;
                switch (prop)
                {
                    case "localPosition": case "m_LocalPosition": { Vector3 p = target.localPosition; if (axis < 3) { p[axis] = v; target.localPosition = p; } break; }
                    case "localScale": case "m_LocalScale": { Vector3 p = target.localScale; if (axis < 3) { p[axis] = v; target.localScale = p; } break; }
                    case "localEulerAngles": case "localEulerAnglesRaw": { Vector3 p = target.localEulerAngles; if (axis < 3) { p[axis] = v; target.localEulerAngles = p; } break; }
                    case "localRotation": case "m_LocalRotation": { Quaternion q = target.localRotation; q[axis] = v; target.localRotation = q.normalized; break; }
                }
            }
        }
    }

    public sealed class AnimationState
    {
        internal readonly Animation owner;
        internal bool playing, fresh;
        internal int generation;
        float m_Time;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.owner = owner; this.clip = clip; this.name = name;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public bool enabled { get { return playing; } set { playing = value; } }
        public float time { get { return m_Time; } set { m_Time = value; } }
        public float normalizedTime { get { float l = length; return l > 0f ? m_Time / l : 0f; } set { m_Time = value * length; } }

        internal WrapMode EffectiveWrap { get { WrapMode w = wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode; return w == WrapMode.Default ? WrapMode.Once : w; } }
        internal bool Ends { get { WrapMode w = EffectiveWrap; return w == WrapMode.Once; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        // Serialised: the clips and their names. The states are made from them on first use.
        AnimationClip[] m_Clips = new AnimationClip[0];
        string[] m_Names = new string[0];
        readonly List<AnimationState> states = new List<AnimationState>();
        readonly List<AnimationState> queued = new List<AnimationState>();
        WrapMode m_WrapMode;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; } = AnimationCullingType.AlwaysAnimate;
        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set { m_WrapMode = value; foreach (AnimationState s in States) s.wrapMode = value; }
        }

        List<AnimationState> States
        {
            get
            {
                if (states.Count != m_Clips.Length)
                {
                    for (int i = states.Count; i < m_Clips.Length; i++) states.Add(new AnimationState(this, m_Clips[i], m_Names[i]));
                }
                return states;
            }
        }

        AnimationState Find(string name) { return States.FirstOrDefault(s => s.name == name); }
        AnimationState FindOrBlank(string name)
        {
            AnimationState s = Find(name);
            if (s == null && name != null)
            {
                var blank = new AnimationClip { name = name };
                AddClip(blank, name);
                s = Find(name);
            }
            return s;
        }

        public AnimationState this[string name] { get { return FindOrBlank(name); } }
        public IEnumerator GetEnumerator() { return States.ToList().GetEnumerator(); }
        public int GetClipCount() { return States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) { Debug.LogError("AddClip: clip is null"); return; }
            RemoveClip(newName);
            m_Clips = m_Clips.Concat(new[] { clip }).ToArray();
            m_Names = m_Names.Concat(new[] { newName }).ToArray();
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName)
        {
            int i = Array.IndexOf(m_Names, clipName);
            if (i < 0) return;
            States.RemoveAt(i);
            m_Clips = m_Clips.Where((c, k) => k != i).ToArray();
            m_Names = m_Names.Where((n, k) => k != i).ToArray();
        }

        public bool isPlaying { get { return States.Any(s => s.playing); } }
        public bool IsPlaying(string name) { AnimationState s = Find(name); return s != null && s.playing; }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode)
        {
            if (clip == null) return false;
            AnimationState s = States.FirstOrDefault(x => x.clip == clip) ?? FindOrBlank(clip.name);
            return Play(s.name, mode);
        }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = FindOrBlank(animation);
            if (s == null) return false;
            queued.Clear();
            StartState(s, mode);
            return true;
        }
        void StartState(AnimationState s, PlayMode mode)
        {
            foreach (AnimationState o in States)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.playing = false; o.time = 0f; }
            if (!s.playing) { s.time = 0f; s.fresh = true; }
            s.playing = true;
            s.weight = 1f;
            s.generation++;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f, QueueMode.CompleteOthers); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation, fadeLength, QueueMode.CompleteOthers); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            AnimationState s = FindOrBlank(animation);
            if (s == null) return null;
            if (queue == QueueMode.PlayNow || !isPlaying) { Play(animation); return s; }
            queued.Add(s);
            return s;
        }
        public AnimationState PlayQueued(string animation) { return CrossFadeQueued(animation, 0f, QueueMode.CompleteOthers); }

        public void Stop() { foreach (AnimationState s in States) { s.playing = false; s.time = 0f; } queued.Clear(); }
        public void Stop(string name) { AnimationState s = Find(name); if (s != null) { s.playing = false; s.time = 0f; } }
        public void Rewind() { foreach (AnimationState s in States) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = Find(name); if (s != null) s.time = 0f; }
        public void Sample() { foreach (AnimationState s in States) if (s.playing && s.clip != null) s.clip.SampleAnimation(go, s.time); }

        void OnEnable()
        {
            if (playAutomatically && clip != null) Play();
        }

        // The engine advances the playing states once a frame.
        void Update()
        {
            float dt = Time.deltaTime;
            foreach (AnimationState s in States.ToList())
            {
                if (!s.playing) continue;
                int gen = s.generation;
                bool first = s.fresh;
                s.fresh = false;
                float before = s.time, len = s.length, now = before + dt * s.speed;
                WrapMode w = s.EffectiveWrap;
                FireEvents(s, before, Math.Min(now, len), first);
                if (w == WrapMode.Loop && len > 0f)
                    while (now >= len && s.generation == gen) { now -= len; FireEvents(s, 0f, Math.Min(now, len), true); }
                if (go == null || destroyed) return;
                if (!s.playing || s.generation != gen) continue;
                if (s.Ends && now >= len)
                {
                    if (s.clip != null) s.clip.SampleAnimation(go, len);
                    s.playing = false; s.time = 0f;
                    if (queued.Count > 0 && !isPlaying) { AnimationState next = queued[0]; queued.RemoveAt(0); StartState(next, PlayMode.StopSameLayer); }
                    continue;
                }
                if (w == WrapMode.ClampForever || w == WrapMode.Clamp) now = Math.Min(now, len);
                s.time = now;
                if (s.clip != null) s.clip.SampleAnimation(go, w == WrapMode.PingPong && len > 0f ? Mathf.PingPong(now, len) : now);
            }
        }

        void FireEvents(AnimationState s, float from, float to, bool includeFrom)
        {
            if (s.clip == null) return;
            foreach (AnimationEvent e in s.clip.EventList)
            {
                if (!((includeFrom ? e.time >= from : e.time > from) && e.time <= to)) continue;
                if (string.IsNullOrEmpty(e.functionName) || go == null || destroyed) continue;
                e.animationState = s;
                object arg = !string.IsNullOrEmpty(e.stringParameter) ? (object)e.stringParameter
                    : e.objectReferenceParameter != null ? (object)e.objectReferenceParameter
                    : e.floatParameter != 0f ? (object)e.floatParameter
                    : e.intParameter != 0 ? (object)e.intParameter : null;
                go.SendMessage(e.functionName, arg, e.messageOptions);
            }
        }
    }
}
