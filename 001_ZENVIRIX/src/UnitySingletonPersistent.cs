using UnityEngine;

/// <summary>
/// Base of the singletons that live across scene loads, such as GameManager. Instance behaves as
/// in UnitySingleton: the live instance, else an active one from the scene, else a new
/// GameObject named after the type. The first instance to wake is kept with DontDestroyOnLoad.
/// When a scene brings another copy, that copy's Awake sets isAwakeDestroy and destroys its whole
/// GameObject, so the kept instance stays the only one.
/// </summary>
public class UnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<T>();
                if (s_instance == null)
                    s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return s_instance;
        }
    }

    public static T I
    {
        get { return Instance; }
    }

    /// <summary>
    /// True when an instance is set; never makes one.
    /// </summary>
    public static bool ExistInstance()
    {
        return s_instance != null;
    }

    protected bool isAwakeDestroy { get; private set; }

    protected virtual void Awake()
    {
        if (s_instance == null || s_instance == this)
        {
            s_instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            isAwakeDestroy = true;
            Destroy(gameObject);
        }
    }

    protected virtual void OnDestroy()
    {
        if (s_instance == this)
            s_instance = null;
    }

    /// <summary>
    /// The base keeps nothing to release; subclasses override it to leave their services before
    /// the application ends.
    /// </summary>
    protected virtual void OnApplicationQuit()
    {
    }
}
