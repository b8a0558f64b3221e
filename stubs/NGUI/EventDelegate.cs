// Stand-in for the NGUI toolkit: EventDelegate, a callback given as a delegate or as a target behaviour plus a method name (and its arguments).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    /// <summary>Removed from its list after it has run once.</summary>
    public bool oneShot = false;

    [NonSerialized] Callback mCachedCallback;
    [NonSerialized] bool mRawDelegate = false;
    [SerializeField] Parameter[] mParameters;

    /// <summary>An argument of the target's method: a field or property of an object, read when the delegate runs.</summary>
    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;

        public Parameter() { }
        public Parameter(UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }

        public object value
        {
            get
            {
                if (obj == null || string.IsNullOrEmpty(this.field)) return null;
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                FieldInfo f = obj.GetType().GetField(this.field, flags);
                if (f != null) return f.GetValue(obj);
                PropertyInfo p = obj.GetType().GetProperty(this.field, flags);
                return p != null ? p.GetValue(obj, null) : null;
            }
        }
    }

    /// <summary>The method's arguments, one for each of its parameters (none for a delegate or a method without any).</summary>
    public Parameter[] parameters
    {
        get
        {
            if (mParameters == null)
            {
                MethodInfo method = mRawDelegate || mTarget == null ? null : FindMethod(mTarget.GetType(), mMethodName, -1);
                int count = method == null ? 0 : method.GetParameters().Length;
                mParameters = new Parameter[count];
                for (int i = 0; i < count; i++) mParameters[i] = new Parameter();
            }
            return mParameters;
        }
    }

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

    public MonoBehaviour target
    {
        get { return mTarget; }
        set { mTarget = value; mCachedCallback = null; mRawDelegate = false; }
    }

    public string methodName
    {
        get { return mMethodName; }
        set { mMethodName = value; mCachedCallback = null; mRawDelegate = false; }
    }

    /// <summary>Has something to call: a delegate, or a live target with a method name.</summary>
    public bool isValid
    {
        get
        {
            if (mRawDelegate && mCachedCallback != null) return true;
            return mTarget != null && !string.IsNullOrEmpty(mMethodName);
        }
    }

    public void Set(Callback call)
    {
        Clear();
        if (call == null) return;
        MonoBehaviour mb = call.Target as MonoBehaviour;
        if (mb != null)
        {
            // A method of a behaviour is kept by target and name, like one set up in the editor.
            mTarget = mb;
            mMethodName = call.Method.Name;
            mCachedCallback = call;
        }
        else
        {
            mRawDelegate = true;
            mCachedCallback = call;
        }
    }

    public void Clear()
    {
        mTarget = null;
        mMethodName = null;
        mRawDelegate = false;
        mCachedCallback = null;
    }

    /// <summary>Calls the delegate, or the named parameterless method of the target; false when there was nothing to call.</summary>
    public bool Execute()
    {
        if (mRawDelegate)
        {
            if (mCachedCallback == null) return false;
            mCachedCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        if (mParameters != null && mParameters.Length > 0)
        {
            MethodInfo withArguments = FindMethod(mTarget.GetType(), mMethodName, mParameters.Length);
            if (withArguments == null)
            {
                Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
                return false;
            }
            ParameterInfo[] types = withArguments.GetParameters();
            var values = new object[types.Length];
            for (int i = 0; i < types.Length; i++)
                values[i] = mParameters[i].value == null ? null : Convert.ChangeType(mParameters[i].value, types[i].ParameterType);
            withArguments.Invoke(mTarget, values);
            return true;
        }
        if (mCachedCallback == null)
        {
            MethodInfo method = FindMethod(mTarget.GetType(), mMethodName);
            if (method == null)
            {
                Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
                return false;
            }
            mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, method);
        }
        mCachedCallback();
        return true;
    }

    static MethodInfo FindMethod(Type type, string name, int parameterCount = 0)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
                if (m.Name == name && (parameterCount < 0 || m.GetParameters().Length == parameterCount) && m.ReturnType == typeof(void) && !m.ContainsGenericParameters) return m;
        }
        return null;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback callback = (Callback)obj;
            if (callback.Equals(mCachedCallback)) return true;
            MonoBehaviour mb = callback.Target as MonoBehaviour;
            return mTarget == mb && string.Equals(mMethodName, callback.Method.Name);
        }
        EventDelegate del = obj as EventDelegate;
        if (del != null)
        {
            if (mRawDelegate || del.mRawDelegate) return mRawDelegate == del.mRawDelegate && Equals(mCachedCallback, del.mCachedCallback);
            if (mTarget != del.mTarget || !string.Equals(mMethodName, del.mMethodName)) return false;
            // Two delegates of the same method name (e.g. two instantiations of one generic method) differ by their delegate.
            return mCachedCallback == null || del.mCachedCallback == null || mCachedCallback.Equals(del.mCachedCallback);
        }
        return false;
    }

    public override int GetHashCode() { return 0; }

    /// <summary>Runs every delegate of the list in order, dropping the one-shot ones; an exception is logged and the rest still run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try { del.Execute(); }
                catch (Exception ex) { Debug.LogException(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex); }
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot) { list.RemoveAt(i); continue; }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].isValid) return true;
        return false;
    }

    /// <summary>Adds the callback unless the list has it already.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate d = list[i];
            if (d != null && d.Equals(callback)) return d;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Equals(ev)) return;
        EventDelegate copy = new EventDelegate();
        copy.mTarget = ev.mTarget;
        copy.mMethodName = ev.mMethodName;
        copy.mCachedCallback = ev.mCachedCallback;
        copy.mRawDelegate = ev.mRawDelegate;
        copy.mParameters = ev.mParameters;
        copy.oneShot = oneShot;
        list.Add(copy);
    }
}
