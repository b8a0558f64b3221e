// Stand-in for the Unity engine: the audio listener (the game's sound goes through FMOD; nothing is heard here).
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour { }
}
