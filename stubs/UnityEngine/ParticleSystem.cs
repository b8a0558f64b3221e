// Stand-in for the Unity engine: particle systems (play state on the engine's clock; no particles are made or drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool emitting;
        float since, done, speed = 1f;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float playbackSpeed
        {
            get { return speed; }
            set { done = Elapsed; since = Time.time; speed = value; }
        }

        // Simulated seconds since Play; the system runs until its last particles (emitted up to the
        // end of its duration) have lived their lifetime, or until stopped when it loops.
        float Elapsed { get { return emitting ? done + (Time.time - since) * speed : 0f; } }
        bool Running { get { return emitting && (loop || Elapsed < startDelay + duration + startLifetime); } }

        public bool isPlaying { get { return Running; } }
        public bool isPaused { get { return false; } }
        public bool isStopped { get { return !Running; } }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren || gameObject == null) { yield return this; yield break; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
                if (!p.Running) { p.emitting = true; p.done = 0f; p.since = Time.time; }
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.emitting = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }

        void OnEnable() { if (playOnAwake) Play(false); }
        void OnDisable() { Stop(false); }
    }

    public class ParticleSystemRenderer : Renderer { }
}
