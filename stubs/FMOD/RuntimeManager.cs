// Stand-in for FMOD Studio's Unity integration (namespace FMODUnity): the runtime object that owns the Studio system and updates it every frame.
using UnityEngine;

namespace FMODUnity
{
    public class RuntimeManager : MonoBehaviour
    {
        static RuntimeManager instance;
        static FMOD.Studio.System studioSystem;

        public static bool IsQuitting { get; private set; }

        static RuntimeManager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("FMOD.UnityIntegration.RuntimeManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<RuntimeManager>();
                }
                return instance;
            }
        }

        public static FMOD.Studio.System StudioSystem
        {
            get
            {
                if (studioSystem == null)
                {
                    studioSystem = new FMOD.Studio.System();
                    var keep = Instance;
                }
                return studioSystem;
            }
        }

        // The event named by path or GUID string; a new instance, stopped until start().
        public static FMOD.Studio.EventInstance CreateInstance(string path)
        {
            return StudioSystem.Event(path).CreateInstance();
        }

        public static void Release()
        {
            if (instance != null) Destroy(instance.gameObject);
            instance = null;
            studioSystem = null;
        }

        void Update()
        {
            if (studioSystem != null) studioSystem.update();
        }

        void OnApplicationQuit()
        {
            IsQuitting = true;
        }
    }

    public static class RuntimeUtils
    {
        public static FMOD.ATTRIBUTES_3D To3DAttributes(Vector3 pos)
        {
            var a = new FMOD.ATTRIBUTES_3D();
            a.position = new FMOD.VECTOR { x = pos.x, y = pos.y, z = pos.z };
            a.forward = new FMOD.VECTOR { z = 1f };
            a.up = new FMOD.VECTOR { y = 1f };
            return a;
        }

        // Loads the native libraries in order on platforms that need it; there are none here.
        public static void EnforceLibraryOrder()
        {
        }
    }

    // The listener component; its position is where 3D sound would be heard.
    public class StudioListener : MonoBehaviour
    {
    }
}
