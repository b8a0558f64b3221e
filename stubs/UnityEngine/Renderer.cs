// Stand-in for the Unity engine: renderers (materials and settings are kept; nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2 }
    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool ownMaterials;

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public bool motionVectors { get; set; } = true;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; else shared = (Material[])shared.Clone(); shared[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); ownMaterials = false; }
        }

        // The first use of material(s) gives this renderer its own copies of the shared materials.
        void MakeOwn()
        {
            if (ownMaterials) return;
            var own = new Material[shared.Length];
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null) { own[i] = new Material(shared[i]); own[i].name = shared[i].name + " (Instance)"; }
            shared = own;
            ownMaterials = true;
        }
        public Material material
        {
            get { MakeOwn(); return shared.Length > 0 ? shared[0] : null; }
            set { sharedMaterial = value; ownMaterials = true; }
        }
        public Material[] materials
        {
            get { MakeOwn(); return (Material[])shared.Clone(); }
            set { sharedMaterials = value; ownMaterials = true; }
        }

        internal virtual Mesh RenderMesh { get { MeshFilter f = GetComponent<MeshFilter>(); return f != null ? f.sharedMesh : null; } }

        public Bounds bounds
        {
            get
            {
                Mesh m = RenderMesh;
                Transform t = transform;
                if (m == null || t == null) return new Bounds(t != null ? t.position : Vector3.zero, Vector3.zero);
                Bounds local = m.bounds;
                Matrix4x4 w = t.localToWorldMatrix;
                Vector3 c = local.center, e = local.extents;
                var b = new Bounds(w.MultiplyPoint3x4(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(w.MultiplyPoint3x4(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> blendShapes = new Dictionary<int, float>();
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
        public bool skinnedMotionVectors { get; set; } = true;
        internal override Mesh RenderMesh { get { return sharedMesh; } }
        public void SetBlendShapeWeight(int index, float value) { blendShapes[index] = value; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        Color startColor = Color.white, endColor = Color.white;
        float startWidth = 1f, endWidth = 1f;
        [Obsolete] public void SetVertexCount(int count)
        {
            var p = new Vector3[Math.Max(0, count)];
            Array.Copy(positions, p, Math.Min(p.Length, positions.Length));
            positions = p;
        }
        [Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        [Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            positions = (Vector3[])positions.Clone();
            positions[index] = position;
        }
    }

    public class TrailRenderer : Renderer { }
}
