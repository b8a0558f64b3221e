// Stand-in for the Unity engine: 3D vector math (seed; engine-rest fills it in).
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }
}
