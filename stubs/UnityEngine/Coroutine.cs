// Stand-in for the Unity engine: coroutines, yield instructions, Invoke timers and asynchronous operations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Coroutines.Phase phase;
        internal int afterFrame;   // resumes after this frame (after this fixed step when waiting for FixedUpdate)
        internal float until;
        internal Coroutine waitCoroutine;
        internal AsyncOperation waitOp;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool doneField;
        float progressField;
        internal Func<bool> poll;

        public bool isDone { get { return doneField; } }
        public float progress { get { return doneField ? 1f : progressField; } }
        public bool allowSceneActivation { get; set; } = true;

        internal void SetProgress(float p) { progressField = p; }
        internal void Complete() { doneField = true; }
    }

    // Operations completed by the loop: poll returns true when the work is done (it may do the work itself).
    internal static class AsyncOps
    {
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        internal static void Add(AsyncOperation op, Func<bool> poll) { op.poll = poll; pending.Add(op); }
        internal static void Poll()
        {
            foreach (AsyncOperation op in pending.ToArray())
            {
                bool done;
                try { done = op.poll(); } catch (Exception e) { Debug.LogException(e); done = true; }
                if (done) { pending.Remove(op); op.Complete(); }
            }
        }
        internal static void Clear() { pending.Clear(); }
    }

    internal static class Coroutines
    {
        internal enum Phase { Update, FixedUpdate, EndOfFrame }
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy || owner.go.isAsset)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in running.ToArray())
                if (c.owner == (object)owner && which(c)) Finish(c);
        }

        static void Finish(Coroutine c) { c.done = true; c.stack.Clear(); running.Remove(c); }

        internal static void Clear() { foreach (Coroutine c in running.ToArray()) Finish(c); }

        static void Step(Coroutine c)
        {
            c.waitCoroutine = null; c.waitOp = null; c.until = 0f;
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.done) return;
                if (!moved) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.phase = Phase.Update;
                c.afterFrame = Time.frameCount;
                if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is WaitForEndOfFrame) { c.phase = Phase.EndOfFrame; c.afterFrame = EngineLoop.inFrame ? Time.frameCount - 1 : Time.frameCount; }
                else if (y is WaitForFixedUpdate) { c.phase = Phase.FixedUpdate; c.afterFrame = Time.fixedStepCount; }
                else if (y is Coroutine) c.waitCoroutine = (Coroutine)y;
                else if (y is AsyncOperation) c.waitOp = (AsyncOperation)y;
                return;
            }
            Finish(c);
            // A routine waiting on this one goes on at once, as the engine does.
            foreach (Coroutine w in running.ToArray())
                if (w.waitCoroutine == c && !w.done && !w.owner.destroyed && w.owner.go.activeInHierarchy) Step(w);
        }

        static bool Ready(Coroutine c, Phase phase)
        {
            if (c.done || c.phase != phase || (phase == Phase.FixedUpdate ? Time.fixedStepCount : Time.frameCount) <= c.afterFrame) return false;
            if (c.waitCoroutine != null) return c.waitCoroutine.done;
            if (c.waitOp != null) return c.waitOp.isDone;
            return Time.time + 1e-5f >= c.until;
        }

        internal static void Resume(Phase phase)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!Ready(c, phase)) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { Finish(c); continue; }
                Step(c);
            }
        }
    }

    internal static class Invokes
    {
        class Entry { public MonoBehaviour owner; public string name; public float due, rate; }
        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string name, float time, float rate)
        {
            entries.Add(new Entry { owner = owner, name = name, due = Time.time + Math.Max(0f, time), rate = rate });
        }
        internal static void Cancel(MonoBehaviour owner, string name)
        {
            entries.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));
        }
        internal static bool Has(MonoBehaviour owner, string name)
        {
            return entries.Any(e => e.owner == (object)owner && (name == null || e.name == name));
        }
        internal static void Clear() { entries.Clear(); }
        internal static void Run()
        {
            foreach (Entry e in entries.OrderBy(x => x.due).ToList())
            {
                if (!entries.Contains(e) || e.due > Time.time + 1e-5f) continue;
                if (e.owner.destroyed) { entries.Remove(e); continue; }
                if (e.rate > 0f) e.due += e.rate; else entries.Remove(e);
                if (e.owner.go.activeInHierarchy) Messages.CallByName(e.owner, e.name);
            }
        }
    }
}
