// Stand-in for the Unity engine: particle systems (play state on the engine's clock; no particles are made or drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        float startedAt = -1f, pausedFor;
        bool paused;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;

        float Elapsed { get { return startedAt < 0f ? 0f : (paused ? pausedFor : Time.time - startedAt) * playbackSpeed; } }
        bool Running { get { return startedAt >= 0f && (loop || Elapsed < startDelay + duration + startLifetime); } }

        public bool isPlaying { get { return Running && !paused; } }
        public bool isPaused { get { return Running && paused; } }
        public bool isStopped { get { return !Running; } }
        public bool isEmitting { get { return isPlaying && (loop || Elapsed < startDelay + duration); } }
        public float time { get { float e = Elapsed; return duration > 0f ? (loop ? e % duration : Mathf.Min(e, duration)) : 0f; } }
        public int particleCount { get { return 0; } }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren || gameObject == null) { yield return this; yield break; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (p.paused) { p.paused = false; p.startedAt = Time.time - p.pausedFor; }
                else if (!p.isPlaying) p.startedAt = Time.time;
            }
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { p.startedAt = -1f; p.paused = false; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
                if (p.isPlaying) { p.pausedFor = Time.time - p.startedAt; p.paused = true; }
        }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }

        void OnEnable() { if (playOnAwake) Play(false); }
        void OnDisable() { Stop(false); }
    }

    public class ParticleSystemRenderer : Renderer { }
}
