// Stand-in for the Unity engine: the UnityEvents namespace (its callback delegate).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
