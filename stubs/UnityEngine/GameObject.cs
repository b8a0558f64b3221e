// Stand-in for the Unity engine: scene objects (seed; engine-core fills it in).
namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public Transform transform { get; internal set; }
    }
}
