using System;

/// <summary>
/// Base of the plain (non-MonoBehaviour) singletons. The instance is made on first use through
/// Instance or I, with the type's own constructor, public or not; a type that is IAwakable then
/// has its Awake called once, after the instance is in place, so Awake may already use Instance.
/// ReleaseInstance forgets the instance and the next use makes a new one.
/// </summary>
public class Singleton<T> where T : class
{
    private static T s_instance;
    private static readonly object s_lock = new object();

    public static T Instance
    {
        get
        {
            if (s_instance == null)
                MakeInstance();
            return s_instance;
        }
    }

    public static T I
    {
        get { return Instance; }
    }

    public static void MakeInstance()
    {
        lock (s_lock)
        {
            if (s_instance != null)
                return;

            T instance = (T)Activator.CreateInstance(typeof(T), true);
            s_instance = instance;

            IAwakable awakable = instance as IAwakable;
            if (awakable != null)
                awakable.Awake();
        }
    }

    public static bool isAlive()
    {
        return s_instance != null;
    }

    public static void ReleaseInstance()
    {
        s_instance = null;
    }
}
