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

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = "";
    }

    public sealed class AnimationClip : Object
    {
        sealed class Binding { public string path; public Type type; public string property; public AnimationCurve curve; }
        // Replaced, never changed in place, so a copy made by Instantiate stays apart.
        AnimationEvent[] m_Events = new AnimationEvent[0];
        Binding[] m_Bindings = new Binding[0];

        public AnimationClip() { name = ""; }

        public float frameRate { get; set; } = 60f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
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

        // Puts the object at the clip's pose at a time: curves on Transform (localPosition, localScale,
        // localEulerAngles parts) and GameObject m_IsActive; others have nothing to drive here.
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
                int axis = part == "x" ? 0 : part == "y" ? 1 : part == "z" ? 2 : -1;
                if (axis < 0) continue;
                switch (prop)
                {
                    case "localPosition": case "m_LocalPosition": { Vector3 p = target.localPosition; p[axis] = v; target.localPosition = p; break; }
                    case "localScale": case "m_LocalScale": { Vector3 p = target.localScale; p[axis] = v; target.localScale = p; break; }
                    case "localEulerAngles": case "localEulerAnglesRaw": { Vector3 p = target.localEulerAngles; p[axis] = v; target.localEulerAngles = p; break; }
                }
            }
        }
    }

    public sealed class AnimationState
    {
        internal readonly Animation owner;
        internal bool playing, fresh;
        internal int generation;
        internal float time;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.owner = owner; this.clip = clip; this.name = name;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        internal WrapMode EffectiveWrap { get { WrapMode w = wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode; return w == WrapMode.Default ? WrapMode.Once : w; } }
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
                for (int i = states.Count; i < m_Clips.Length; i++) states.Add(new AnimationState(this, m_Clips[i], m_Names[i]));
                return states;
            }
        }

        AnimationState Find(string name) { return States.FirstOrDefault(s => s.name == name); }
        AnimationState FindOrBlank(string name)
        {
            AnimationState s = Find(name);
            if (s == null && name != null)
            {
                AddClip(new AnimationClip { name = name }, name);
                s = Find(name);
            }
            return s;
        }

        /// <summary>
        /// An unknown name gives a blank state here, while Unity gives null.
        /// </summary>
        public AnimationState this[string name] { get { return FindOrBlank(name); } }
        public IEnumerator GetEnumerator() { return States.ToList().GetEnumerator(); }
        public int GetClipCount() { return States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) { Debug.LogError("AddClip: clip is null"); return; }
            int old = Array.IndexOf(m_Names, newName);
            if (old >= 0)
            {
                States.RemoveAt(old);
                m_Clips = m_Clips.Where((c, k) => k != old).ToArray();
                m_Names = m_Names.Where((n, k) => k != old).ToArray();
            }
            m_Clips = m_Clips.Concat(new[] { clip }).ToArray();
            m_Names = m_Names.Concat(new[] { newName }).ToArray();
            if (this.clip == null) this.clip = clip;
        }

        public bool isPlaying { get { return States.Any(s => s.playing); } }
        public bool IsPlaying(string name) { AnimationState s = Find(name); return s != null && s.playing; }

        public bool Play()
        {
            if (clip == null) return false;
            StartState(States.FirstOrDefault(x => x.clip == clip) ?? FindOrBlank(clip.name));
            return true;
        }
        /// <summary>
        /// Unity returns false for a name the object lacks. Here a blank clip of that name is added
        /// and played, and the call returns true.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState s = FindOrBlank(animation);
            if (s == null) return false;
            StartState(s);
            return true;
        }
        // Playing one state stops the others (all states are on one layer here).
        void StartState(AnimationState s)
        {
            queued.Clear();
            foreach (AnimationState o in States) if (o != s) { o.playing = false; o.time = 0f; }
            if (!s.playing) { s.time = 0f; s.fresh = true; }
            s.playing = true;
            s.generation++;
        }
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// fadeLength is ignored. The new state starts at once and the others stop, while Unity
        /// blends them over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public AnimationState CrossFadeQueued(string animation)
        {
            AnimationState s = FindOrBlank(animation);
            if (s == null) return null;
            if (!isPlaying) StartState(s); else queued.Add(s);
            return s;
        }

        public void Stop() { foreach (AnimationState s in States) { s.playing = false; s.time = 0f; } queued.Clear(); }
        public void Rewind() { foreach (AnimationState s in States) s.time = 0f; }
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
                if (w == WrapMode.Once && now >= len)
                {
                    if (s.clip != null) s.clip.SampleAnimation(go, len);
                    s.playing = false; s.time = 0f;
                    if (queued.Count > 0 && !isPlaying) { AnimationState next = queued[0]; queued.RemoveAt(0); var rest = queued.ToList(); StartState(next); queued.AddRange(rest); }
                    continue;
                }
                if (w == WrapMode.ClampForever) now = Math.Min(now, len);
                s.time = now;
                if (s.clip != null) s.clip.SampleAnimation(go, w == WrapMode.PingPong && len > 0f ? Mathf.PingPong(now, len) : now);
            }
        }

        // An event runs its function on the object's scripts, as SendMessage would.
        void FireEvents(AnimationState s, float from, float to, bool includeFrom)
        {
            if (s.clip == null) return;
            foreach (AnimationEvent e in s.clip.EventList)
            {
                if (!((includeFrom ? e.time >= from : e.time > from) && e.time <= to)) continue;
                if (string.IsNullOrEmpty(e.functionName) || go == null || destroyed) continue;
                go.SendMessage(e.functionName, null, SendMessageOptions.RequireReceiver);
            }
        }
    }
}
