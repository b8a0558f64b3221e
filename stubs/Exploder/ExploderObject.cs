// Stand-in for the Exploder asset (mesh explosion): runs an explosion's callbacks on the loop's clock and cuts no mesh.
using System.Collections.Generic;
using UnityEngine;

namespace Exploder
{
    public class ExploderObject : MonoBehaviour
    {
        public enum State { Preprocess }
        public enum ExplosionState { ExplosionStart, ExplosionFinished }

        public delegate void OnExplosion(float timeMS, ExplosionState state);
        public delegate void OnExplosionStateUpdate(State state, GameObject target);

        // How long the fragments fly, in seconds.
        const float FlightSeconds = 0.5f;

        class Pending
        {
            public OnExplosion onExplosion;
            public float elapsed;
        }

        public float Radius = 10f;
        public Vector3 MainCentroid;
        readonly List<Pending> flying = new List<Pending>();

        void Awake()
        {
            if (ExploderSingleton.ExploderInstance == null) ExploderSingleton.ExploderInstance = this;
        }

        void OnDestroy()
        {
            if (ExploderSingleton.ExploderInstance == this) ExploderSingleton.ExploderInstance = null;
        }

        public void Active()
        {
            gameObject.SetActive(true);
        }

        // Prepares the target (Preprocess), starts the explosion, and reports it finished once the fragments have flown.
        public void Explode(OnExplosion callback, OnExplosionStateUpdate stateCallback, GameObject target)
        {
            if (stateCallback != null) stateCallback(State.Preprocess, target);
            if (callback != null) callback(0f, ExplosionState.ExplosionStart);
            flying.Add(new Pending { onExplosion = callback });
        }

        void Update()
        {
            foreach (Pending p in flying.ToArray())
            {
                p.elapsed += Time.deltaTime;
                if (p.elapsed < FlightSeconds) continue;
                flying.Remove(p);
                if (p.onExplosion != null) p.onExplosion(p.elapsed * 1000f, ExplosionState.ExplosionFinished);
            }
        }
    }

    public static class ExploderUtils
    {
        // The centre of the object's renderers' bounds, or its position when it has none.
        public static Vector3 GetCentroid(GameObject obj)
        {
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            if (renderers.Length == 0) return obj.transform.position;
            Vector3 sum = Vector3.zero;
            foreach (Renderer r in renderers) sum += r.bounds.center;
            return sum / renderers.Length;
        }
    }

    // Marks a part that may be exploded.
    public class Explodable : MonoBehaviour
    {
        public bool ExplodableShaderApplied { get; private set; }

        // Switches the part's materials to the shader used while it breaks.
        public void ApplyExplodableShader()
        {
            ExplodableShaderApplied = true;
        }
    }
}

// The scene's one exploder.
public class ExploderSingleton : MonoBehaviour
{
    public static Exploder.ExploderObject ExploderInstance;
}
