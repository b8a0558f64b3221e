// Stand-in for the Unity engine: the base of every engine object (seed; engine-core fills it in).
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
