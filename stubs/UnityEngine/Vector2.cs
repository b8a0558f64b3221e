// Stand-in for the Unity engine: 2D vector math (seed; engine-rest fills it in).
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }
}
