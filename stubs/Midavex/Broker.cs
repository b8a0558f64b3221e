// Stand-in for the absent request types of the Midavex sign-in SDK: what a broker to the native side sends and gets back.
using System;
using System.Collections.Generic;
using System.Threading;
using Midavex.Base.Unity;

namespace Midavex.Base
{
    public static class ProtocolVersion
    {
        public const string V2 = "2";
    }

    // One request: the scheme names the handler ("Zinny://Class.method"), content holds the named arguments.
    public class KGRawRequest
    {
        public string scheme;
        public Dictionary<string, object> content;

        public KGRawRequest(string scheme, Dictionary<string, object> content)
        {
            this.scheme = scheme;
            this.content = content;
        }

        public override string ToString() { return scheme + " " + KGJson.ObjectToJson(content); }
    }

    // One reply: a result code with its texts, and the returned values by name.
    public class KGRawResult
    {
        public int code;
        public string description;
        public string message;
        public Dictionary<string, object> content;

        public static KGRawResult CreateFromRawData(int code, string description, Dictionary<string, object> content, string message)
        {
            return new KGRawResult { code = code, description = description, content = content, message = message };
        }

        // A failure on the client side (code 4001, ClientException).
        public static KGRawResult CreateFromException(Exception e)
        {
            return new KGRawResult { code = 4001, description = e.GetType().Name, message = e.Message };
        }
    }

    // What a request expects back; carries the request's scheme.
    public class KGRequestContext<T>
    {
        public readonly string scheme;
        public KGRequestContext(string scheme) { this.scheme = scheme; }
    }

    // A broker to the side that carries out requests.
    public interface IRequestable
    {
        bool isAsyncSupported { get; }
        string protocolVersion { get; }
        void AsynchronousRequest<T>(KGRequestContext<T> ctx, KGRawRequest req, System.Action<KGRawResult> callback);
        KGRawResult SynchronousRequest<T>(KGRequestContext<T> ctx, KGRawRequest req);
        void RegisterNotiHandler(string uri, System.Action<KGRawResult> callback);
        void UnregisterNotiHandler(string uri);
    }
}

namespace Midavex.Base.Unity
{
    // A value that one thread produces and another waits for.
    public class KGFuture<T>
    {
        readonly object gate = new object();
        bool done;
        T value;

        public void Produce(T result)
        {
            lock (gate)
            {
                value = result;
                done = true;
                Monitor.PulseAll(gate);
            }
        }

        // Blocks until Produce has been called.
        public T Acquire()
        {
            lock (gate)
            {
                while (!done) Monitor.Wait(gate);
                return value;
            }
        }
    }

    // Runs actions queued from any thread on the main thread, from a coroutine of the SDK's object.
    public class KGAsyncManager
    {
        static readonly Queue<System.Action> queue = new Queue<System.Action>();
        static KGAsyncManager current;
        bool stopped;

        public static int mainThreadId;

        public static KGAsyncManager instance
        {
            get { return current ?? (current = new KGAsyncManager()); }
        }

        public KGAsyncManager() { current = this; }

        public void QueueOnMainThread(System.Action action)
        {
            lock (queue) queue.Enqueue(action);
        }

        public System.Collections.IEnumerator MainThreadActionCoroutine()
        {
            stopped = false;
            while (!stopped)
            {
                while (true)
                {
                    System.Action a;
                    lock (queue)
                    {
                        if (queue.Count == 0) break;
                        a = queue.Dequeue();
                    }
                    try { a(); }
                    catch (Exception e) { KGDebug.Exception(e); }
                }
                yield return null;
            }
        }

        public void OnDisable() { stopped = true; }
    }
}

namespace Midavex.SDK.Internal
{
    public static class Async
    {
        public static void RunAsync(System.Action job)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { job(); }
                catch (Exception e) { Base.KGDebug.Exception(e); }
            });
        }

        // Runs job on a worker thread and hands its result to callback on the main thread.
        public static void RunAsync<T>(Func<T> job, System.Action<T> callback)
        {
            RunAsync(() =>
            {
                T result = job();
                KGAsyncManager.instance.QueueOnMainThread(() => callback(result));
            });
        }
    }
}
