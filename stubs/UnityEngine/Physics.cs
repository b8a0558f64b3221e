// Stand-in for the Unity engine: colliders, rigidbodies and ray casts (casts test box colliders for real; nothing is simulated).
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Collider collider { get { return m_Collider; } }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // The collider's box in its own space (centre, size); none for a collider of no shape.
        internal virtual bool LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.zero; return false; }

        public Bounds bounds
        {
            get
            {
                Vector3 c, s;
                Transform t = transform;
                if (t == null) return new Bounds();
                if (!LocalBox(out c, out s)) return new Bounds(t.position, Vector3.zero);
                Matrix4x4 w = t.localToWorldMatrix;
                var b = new Bounds(w.MultiplyPoint3x4(c), Vector3.zero);
                Vector3 e = s * 0.5f;
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(w.MultiplyPoint3x4(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }

        // Ray against the collider's box, tested in the box's own space (slab method).
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 c, s;
            Transform t = transform;
            if (t == null || !LocalBox(out c, out s)) return false;
            Matrix4x4 toWorld = t.localToWorldMatrix, toLocal = toWorld.inverse;
            Vector3 o = toLocal.MultiplyPoint3x4(ray.origin), d = toLocal.MultiplyVector(ray.direction);
            Vector3 min = c - s * 0.5f, max = c + s * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1E-12f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                float sg = -1f;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; sg = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = sg; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmax < 0f) return false;
            // A ray starting inside the box hits at distance 0 here; Unity reports no hit on a
            // collider that contains the ray's origin.
            float hitT = tmin >= 0f ? tmin : 0f;
            Vector3 local = o + d * hitT;
            Vector3 point = toWorld.MultiplyPoint3x4(local);
            float dist = Vector3.Distance(ray.origin, point);
            if (dist > maxDistance) return false;
            Vector3 n = Vector3.zero;
            if (axis >= 0 && tmin >= 0f) n[axis] = sign;
            hitInfo.m_Collider = this;
            hitInfo.point = point;
            hitInfo.normal = axis >= 0 && tmin >= 0f ? toWorld.MultiplyVector(n).normalized : -ray.direction;
            hitInfo.distance = dist;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override bool LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; return true; }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// The mesh is tested as its bounds box here; Unity tests a mesh collider against the
        /// mesh's triangles.
        /// </summary>
        internal override bool LocalBox(out Vector3 c, out Vector3 s)
        {
            if (sharedMesh == null) { c = Vector3.zero; s = Vector3.zero; return false; }
            c = sharedMesh.bounds.center; s = sharedMesh.bounds.size; return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool freezeRotation { get; set; }
        // No simulation: a force changes the velocity (of a unit mass) as one fixed step of it would.
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
            }
            return found;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }
    }
}
