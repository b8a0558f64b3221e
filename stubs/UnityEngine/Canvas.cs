// Stand-in for the Unity engine: the uGUI canvas and the navigation agent (kept as components; nothing drawn or moved).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }

    public class NavMeshAgent : Behaviour { }
}
