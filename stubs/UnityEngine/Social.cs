// Stand-in for the Unity engine: the social platform (Game Center / Play Games): nobody is signed in.
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }

    sealed class LocalUser : ILocalUser
    {
        public bool authenticated { get { return false; } }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly ILocalUser user = new LocalUser();
        public static ILocalUser localUser { get { return user; } }
    }
}
