using UnityEngine;

/// <summary>
/// Base of the scene singletons. Instance returns the live instance; when there is none it takes
/// an active one from the scene, or else makes a GameObject named after the type that carries
/// it. The first instance to wake becomes the instance. A later one is a duplicate: its Awake sets
/// isAwakeDestroy and removes the duplicate component, so a subclass's Awake returns right after
/// base.Awake() when the flag is set. The instance is forgotten when it is destroyed, for example
/// when its scene is unloaded.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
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

    /// <summary>
    /// True when Instance would answer without making a new object.
    /// </summary>
    public static bool CanGetInstance()
    {
        return s_instance != null || FindObjectOfType<T>() != null;
    }

    protected bool isAwakeDestroy { get; private set; }

    protected virtual void Awake()
    {
        if (s_instance == null)
        {
            s_instance = this as T;
        }
        else if (s_instance != this)
        {
            isAwakeDestroy = true;
            Destroy(this);
        }
    }

    protected virtual void OnDestroy()
    {
        if (s_instance == this)
            s_instance = null;
    }
}
