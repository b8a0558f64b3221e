// Stand-in for the Unity engine: the position of an object in the hierarchy (seed; engine-core fills it in).
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; }
    }
}
