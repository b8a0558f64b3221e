// Stand-in for the Unity engine: meshes (vertex data kept in memory) and mesh filters.

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        public Mesh() { name = ""; }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); RecalculateBounds(); } }
        /// <summary>
        /// The uv array is stored and handed back as the same array; Unity copies it on both get
        /// and set.
        /// </summary>
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int vertexCount { get { return m_Vertices.Length; } }
        public int blendShapeCount { get { return 0; } }
        public Bounds bounds { get; set; }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        bool own;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; own = false; } }
        // The first use of mesh gives this filter its own copy of the shared mesh.
        public Mesh mesh
        {
            get
            {
                if (!own)
                {
                    Mesh copy = new Mesh();
                    if (m_Mesh != null)
                    {
                        copy.name = m_Mesh.name + " Instance";
                        copy.vertices = m_Mesh.vertices; copy.uv = m_Mesh.uv;
                        copy.bounds = m_Mesh.bounds;
                    }
                    m_Mesh = copy; own = true;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; own = true; }
        }
    }
}
