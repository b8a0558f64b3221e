using System;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using Midavex.Base;
using Midavex.Base.Unity;
using UnityEngine;

namespace Midavex.SDK.Internal {
    /// <summary>
    /// Every instance shares the static assembly fields, so each call to Create replaces the lookup
    /// list used by all earlier instances.
    /// </summary>
    internal sealed class InterfaceBrokerNative : IRequestable {
        /// <summary>
        /// Assembly that declares Impl.Common.NZAES256; DispatchedJob searches it second.
        /// </summary>
        private static Assembly implAssembly {
            get;
            set;
        }
        /// <summary>
        /// DispatchedJob searches this assembly first, so a class name found in both assemblies
        /// resolves here.
        /// </summary>
        private static Assembly unityAssembly {
            get;
            set;
        }

        /// <summary>
        /// List order decides lookup precedence. The list stays null until Initialize runs, and the
        /// foreach in DispatchedJob throws a NullReferenceException on a null list.
        /// </summary>
        private static List<Assembly> assemblies {
            get;
            set;
        }
        public bool isAsyncSupported { get { return true; } }
        public string protocolVersion { get { return ProtocolVersion.V2; } }

        /// <summary>
        /// Initialize runs only from here; an instance made with new directly leaves the static
        /// state unset.
        /// </summary>
        public static InterfaceBrokerNative Create() {
            InterfaceBrokerNative native = new InterfaceBrokerNative();
            native.Initialize();
            return native;
        }

        /// <summary>
        /// Component on the persistent root object; it turns Unity callbacks into
        /// NZLifecycleListener events.
        /// </summary>
        private class InterfaceBrokerNativeObject : MonoBehaviour {
            /// <summary>
            /// Unity calls OnDisable when the component or its object is disabled and also when it
            /// is destroyed, so both cases report DEACTIVATE.
            /// </summary>
            void OnDisable() {
                Impl.Internal.NZLifecycleListener.Notify(Impl.Internal.NZLifecycleEvent.DEACTIVATE);
            }

            /// <summary>
            /// Update runs every frame while the component is enabled, so RESUME is sent once per
            /// frame and not only after a pause.
            /// </summary>
            void Update() {
                Impl.Internal.NZLifecycleListener.Notify(Impl.Internal.NZLifecycleEvent.RESUME);
            }
        }

        /// <summary>
        /// Order matters: assemblies are resolved, then shared data and log hooks are set, then
        /// INIT is sent, and only then is the GameObject created, so the first RESUME always comes
        /// after INIT.
        /// </summary>
        private void Initialize() {
            KGDebug.Verbose("InterfaceBrokerNative::Initialize()");
            // The assemblies are found through compiled type references. A null result is only
            // logged, and the null entry is still added to the list below.
            implAssembly = Assembly.GetAssembly(typeof(Impl.Common.NZAES256));
            unityAssembly = Assembly.GetAssembly(typeof(Impl.Unity.AssemblyTag));

            if (null == implAssembly)
                KGDebug.Error("Failed to load 'Midavex.Impl'");
            else
                KGDebug.Verbose("ImplAssembly : " + implAssembly);

            if (null == unityAssembly)
                KGDebug.Error("Failed to load 'Midavexs.Unity'");
            else
                KGDebug.Verbose("UnityAssembly : " + unityAssembly);

            // Both entries are added even when one is null, with the Unity assembly first, which
            // sets the lookup order.
            assemblies = new List<Assembly>();
            assemblies.Add(unityAssembly);
            assemblies.Add(implAssembly);

            // In the editor the JSON is read from a path relative to the working directory. In a
            // player it comes from a Resources TextAsset, and if that asset is missing,
            // Resources.Load returns null and reading .text throws.
            string jsonData = "";
            if (UnityEngine.Application.isEditor)
                jsonData = System.IO.File.ReadAllText("Assets/Resources/Midavex/KGSharedData.json");
            else
                jsonData = Resources.Load<TextAsset>("Midavex/KGSharedData").text;
            Impl.Internal.KGPlatform.SharedData = jsonData;
            Impl.Internal.KGPlatform.isEditor = Application.isEditor;
            Impl.Internal.KGPlatform.isWindows = (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor);
            // These delegates route Impl logging through KGDebug at the matching levels; LogOutput
            // goes to Verbose.
            Impl.Internal.KGPlatform.LogException = e => { KGDebug.Exception(e); };
            Impl.Internal.KGPlatform.LogOutput = e => { KGDebug.Verbose(e); };
            Impl.Internal.KGPlatform.LogDebug = e => { KGDebug.Debug(e); };
            Impl.Internal.KGPlatform.LogWarning = e => { KGDebug.Warning(e); };
            Impl.Internal.KGPlatform.LogError = e => { KGDebug.Error(e); };
            // INIT is sent only after shared data and log hooks are in place, so listeners can use
            // both.
            Impl.Internal.NZLifecycleListener.Notify(Impl.Internal.NZLifecycleEvent.INIT);

            GameObject rootObject = new GameObject("MidavexsSDK_Native");
            // DontDestroyOnLoad keeps the object across scene loads, so lifecycle events keep
            // coming after a scene change.
            GameObject.DontDestroyOnLoad(rootObject);
            rootObject.AddComponent<InterfaceBrokerNativeObject>();
        }

        /// <summary>
        /// The callback runs on the main thread when the job was scheduled, and on the caller's
        /// thread only when scheduling itself throws.
        /// </summary>
        public void AsynchronousRequest<T>(KGRequestContext<T> ctx, KGRawRequest req, System.Action<KGRawResult> callback) {
            try {
                // DispatchedJob runs off the main thread. Both its result and any exception it
                // throws are queued to the main thread before the callback runs.
                Async.RunAsync(() => {
                    try {
                        // Results from CreateAction delegates are already queued through
                        // KGApplication.asyncManager and are queued again here. Getter and setter
                        // results reach this lambda directly from the worker thread.
                        DispatchedJob(req, result => {
                            KGAsyncManager.instance.QueueOnMainThread(() => {
                                callback(result);
                            });
                        });
                    }
                    catch (Exception e) {
                        KGAsyncManager.instance.QueueOnMainThread(() => {
                            callback(KGRawResult.CreateFromException(e));
                        });
                    }
                });
            }
            catch (Exception e) {
                // Reached only if Async.RunAsync itself throws; the error result is then delivered
                // at once on the calling thread.
                KGDebug.Exception(e);
                callback(KGRawResult.CreateFromException(e));
            }
        }

        /// <summary>
        /// Example: a scheme host of "session.login" gives klass "nzsession" and method "login".
        /// Each assembly is then searched for a matching method first, and for a static property
        /// second.
        /// </summary>
        public void DispatchedJob(KGRawRequest req, System.Action<KGRawResult> callback) {
            KGDebug.Debug("DispatchedJob : req(" + req.ToString() + ")");
            Uri uri = new Uri(req.scheme);
            // The "nz" prefix is stripped again by Substring(2) below. A type matches when its
            // name, minus its first two characters, equals the first host segment ignoring case,
            // so NZSession and KGSession both match "session".
            string klass = "nz" + uri.Host.Split('.')[0];
            // A host with no dot makes index 1 throw IndexOutOfRangeException, which the async
            // wrapper reports as an error result.
            string method = uri.Host.Split('.')[1];
            KGDebug.Debug("uri : " + uri + ", class : " + klass + ", method : " + method);
            foreach (Assembly assembly in assemblies) {
                if (null == assemblies) {
                    continue;
                }
                // GetTypes includes non-public and nested types; the first match in the assembly
                // wins.
                Type classInfo = assembly.GetTypes().Where(x => string.Compare(x.Name.Substring(2), klass.Substring(2), true) == 0).FirstOrDefault();
                if (null == classInfo)
                    continue;   // try another assembly.

                KGDebug.Debug("Class Info : " + classInfo);
                // GetMethods returns public static and instance methods, inherited ones included,
                // matched by name ignoring case.
                IEnumerable<MethodInfo> methods = classInfo.GetMethods().Where(x => string.Compare(x.Name, method, true) == 0);
                MethodInfo methodInfo = null;
                if (null != methods) {
                    // Overloads are chosen by shape: the last parameter must be named callback,
                    // and the other parameters must match the number of content entries. Example:
                    // two content keys pick (a, b, callback). When several fit, the last one wins;
                    // when none fit, the property fallback runs.
                    if (methods.Count() > 1) {
                        foreach (MethodInfo m in methods) {
                            if (m.GetParameters().Length > 0 && m.GetParameters().Last().Name == "callback") {
                                if (m.GetParameters().Length - 1 == req.content.Count())
                                    methodInfo = m;
                            }
                        }
                    }
                    else
                        methodInfo = methods.FirstOrDefault();
                }
                if (null != methodInfo) {
                    KGDebug.Debug("Method Info : " + methodInfo);
                    // Slots with no content entry stay null; reflection passes a zero-initialised
                    // value for value-type parameters given null.
                    object[] param = new object[methodInfo.GetParameters().Length];
                    if (null != req.content) {
                        // Each key is matched to a parameter name ignoring case and placed by
                        // Position, so the order of keys in the content does not matter.
                        foreach (KeyValuePair<string, object> entry in req.content) {
                            ParameterInfo paramInfo = methodInfo.GetParameters()
                                .Where(x => string.Compare(x.Name, entry.Key, true) == 0)
                                .FirstOrDefault();
                            KGDebug.Debug("paramInfo : " + paramInfo);
                            if (null == paramInfo) {
                                KGDebug.Warning("Missing argument : " + entry.Key);
                                continue;
                            }

                            // Enum values are parsed ignoring case. A List<string> is joined with
                            // commas so flags combine: ["A","B"] becomes "A,B", which parses to
                            // A|B.
                            if (paramInfo.ParameterType.IsEnum) {
                                KGDebug.Verbose("Convert Enum Parameter / TargetType : " + paramInfo.ParameterType.Name);
                                if (entry.Value is List<string>) {
                                    var list = (List<string>)entry.Value;
                                    var joinedString = String.Join(",", list.ToArray());
                                    param[paramInfo.Position] = Enum.Parse(paramInfo.ParameterType, joinedString, true);
                                }
                                else
                                    param[paramInfo.Position] = Enum.Parse(paramInfo.ParameterType, entry.Value.ToString(), true);
                            }
                            else if (paramInfo.ParameterType.IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                                KGDebug.Verbose("KGObject : " + entry.Value.GetType().FullName);
                                Type[] paramType = { typeof(Dictionary<string, object>) };
                                object[] dicParam = { entry.Value };
                                ConstructorInfo internalEx = paramInfo.ParameterType.GetConstructor(paramType);
                                param[paramInfo.Position] = internalEx.Invoke(dicParam);
                            }
                            else if (paramInfo.ParameterType.IsGenericType && paramInfo.ParameterType.GetGenericArguments()[0].IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                                object genericParam = Activator.CreateInstance(paramInfo.ParameterType);
                                foreach (var subEntry in (IEnumerable)entry.Value) {
                                    // This cast requires every element to be a Dictionary<string,
                                    // object>; any other element type throws InvalidCastException.
                                    foreach (KeyValuePair<string, object> field in (Dictionary<string, object>)subEntry) {
                                        KGDebug.Verbose(field.Key + " : " + field.Value);
                                    }
                                    object[] dicParam = { subEntry };
                                    genericParam.GetType().InvokeMember("Add",
                                        BindingFlags.Default | BindingFlags.InvokeMethod,
                                        Type.DefaultBinder, genericParam, new object[] { Activator.CreateInstance(paramInfo.ParameterType.GetGenericArguments()[0], new object[] { subEntry }) });
                                }

                                // The value already has the exact target type, so
                                // Convert.ChangeType returns it unchanged.
                                param[paramInfo.Position] = Convert.ChangeType(genericParam, paramInfo.ParameterType);
                            }
                            else
                                param[paramInfo.Position] = entry.Value;
                            if (null != entry.Value)
                                KGDebug.Verbose(paramInfo.Position + " => " + param[paramInfo.Position]);
                            else
                                KGDebug.Verbose(paramInfo.Position + " => null");
                        }
                    }

                    // The callback slot is filled last, so it overwrites any content entry that
                    // happened to be named callback.
                    if (methodInfo.GetParameters().Length != 0 && methodInfo.GetParameters().Last().Name == "callback") {
                        ParameterInfo paramInfo = methodInfo.GetParameters().Last();
                        // The default key is a single empty string, which makes UpdateContent
                        // merge a value's fields into the top level. A callback with n type
                        // arguments reads keys 0 to n-2, so arities of three or more need a
                        // ResponseId holding at least n-1 ids.
                        var responseKey = new[] { "" };
                        object attribute = methodInfo.GetCustomAttributes(typeof(Impl.ResponseIdAttribute), true).FirstOrDefault();
                        if (null != attribute)
                            responseKey = (attribute as Impl.ResponseIdAttribute).id;
                        KGDebug.Verbose("ResponseKey : " + string.Join(", ", responseKey));
                        // The first type argument is always cast to Impl.NZResult as the status;
                        // the rest are output values.
                        int genericSize = paramInfo.ParameterType.GetGenericArguments().Length;
                        object callbackParam = null;
                        if (genericSize == 1) {
                            // CreateAction methods are found by name and closed over the
                            // callback's own type arguments, so the delegate type matches the
                            // parameter exactly. An arity outside 1 to 5 leaves the slot null.
                            callbackParam = typeof(InterfaceBrokerNative).GetMethod("CreateAction1").MakeGenericMethod(paramInfo.ParameterType.GetGenericArguments()[0]).Invoke(this, new object[] { callback, responseKey[0] });
                            KGDebug.Debug("genericSize = 1, action = " + callbackParam);
                        }
                        else if (genericSize == 2) {
                            callbackParam = typeof(InterfaceBrokerNative).GetMethod("CreateAction2").MakeGenericMethod(paramInfo.ParameterType.GetGenericArguments()[0], paramInfo.ParameterType.GetGenericArguments()[1] ).Invoke(this, new object[] { callback, responseKey[0] });
                            KGDebug.Debug("genericSize = 2, action = " + callbackParam);
                        }
                        else if (genericSize == 3) {
                            callbackParam = typeof(InterfaceBrokerNative).GetMethod("CreateAction3").MakeGenericMethod(paramInfo.ParameterType.GetGenericArguments()[0], paramInfo.ParameterType.GetGenericArguments()[1], paramInfo.ParameterType.GetGenericArguments()[2] ).Invoke(this, new object[] { callback, responseKey[0], responseKey[1] });
                            KGDebug.Debug("genericSize = 3, action = " + callbackParam);
                        }
                        else if (genericSize == 4) {
                            callbackParam = typeof(InterfaceBrokerNative).GetMethod("CreateAction4").MakeGenericMethod(paramInfo.ParameterType.GetGenericArguments()[0], paramInfo.ParameterType.GetGenericArguments()[1], paramInfo.ParameterType.GetGenericArguments()[2], paramInfo.ParameterType.GetGenericArguments()[3]).Invoke(this, new object[] { callback, responseKey[0], responseKey[1], responseKey[2] });
                            KGDebug.Debug("genericSize = 4, action = " + callbackParam);
                        }
                        else if (genericSize == 5) {
                            callbackParam = typeof(InterfaceBrokerNative).GetMethod("CreateAction5").MakeGenericMethod(paramInfo.ParameterType.GetGenericArguments()[0], paramInfo.ParameterType.GetGenericArguments()[1], paramInfo.ParameterType.GetGenericArguments()[2], paramInfo.ParameterType.GetGenericArguments()[3], paramInfo.ParameterType.GetGenericArguments()[4]).Invoke(this, new object[] { callback, responseKey[0], responseKey[1], responseKey[2], responseKey[3] });
                            KGDebug.Debug("genericSize = 5, action = " + callbackParam);
                        }

                        param[param.Length - 1] = callbackParam;
                    }


                    // The result comes back only through the built callback. Exceptions are logged
                    // and rethrown so the async wrapper turns them into an error result.
                    if (methodInfo.IsStatic) {
                        KGDebug.Debug("static method : " + methodInfo);
                        try {
                            methodInfo.Invoke(null, param);
                            return;
                        }
                        catch (Exception e) {
                            KGDebug.Error("Exception from Midavex.Impl");
                            KGDebug.Exception(e);
                            throw e;
                        }
                    }
                    else if (methodInfo.DeclaringType.IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                        KGDebug.Verbose(KGJson.ObjectToJson(req.content));
                        if (req.content.Keys.Count == 1 && req.content[req.content.Keys.First()] is Dictionary<string, object>) {
                            req.content = (Dictionary<string, object>)req.content[req.content.Keys.First()];
                        }
                        // The declaring type needs a Dictionary<string, object> constructor; if it
                        // has none, GetConstructor returns null and Invoke throws.
                        object instance = methodInfo.DeclaringType.GetConstructor(new Type[] { typeof(Dictionary<string, object>) }).Invoke(new object[] { req.content });
                        if (null == instance)
                            KGDebug.Warning("Failed to create instance");

                        object ret = methodInfo.Invoke(instance, param);
                        return;
                    }
                    else {
                        // Other declaring types need a parameterless constructor; every request
                        // gets a new instance, so no instance state carries over between calls.
                        object instance = Activator.CreateInstance(methodInfo.DeclaringType);
                        KGDebug.Verbose(instance.ToString());
                        methodInfo.Invoke(instance, param);
                        return;
                    }
                }
                else {
                    // Prefixes decide direction: "getUserId" looks up UserId as a getter,
                    // "isReady" keeps its full name as a getter, "setVolume" looks up Volume as a
                    // setter, and a name with no prefix is treated as a setter with its full name.
                    string refinedName = method;
                    bool isGetter = false;
                    if (refinedName.StartsWith("get")) {
                        refinedName = refinedName.Substring(3);
                        isGetter = true;
                    }
                    else if (refinedName.StartsWith("is")) {
                        isGetter = true;
                    }
                    else if (refinedName.StartsWith("set")) {
                        refinedName = refinedName.Substring(3);
                    }

                    // Only public static properties are searched, including static properties
                    // inherited through FlattenHierarchy, matched by name ignoring case.
                    PropertyInfo property = classInfo.GetProperties( BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                        .Where(x => string.Compare(x.Name, refinedName, true) == 0)
                        .FirstOrDefault();
                    if (null != property) {
                        object result = null;
                        if (isGetter) {
                            if (property.GetGetMethod().IsStatic) {
                                result = property.GetValue(null, null);
                            }
                            else {
                                object instance = Activator.CreateInstance(property.DeclaringType, new object[] { req.content });
                                result = property.GetValue(instance, null);
                            }

                            // An NZObject result is turned into a plain dictionary through a JSON
                            // round trip, so callers receive only generic data.
                            if( result is Impl.NZObject<string, object> ) {
                                result = KGJson.JsonToObject<Dictionary<string, object>>( KGJson.ObjectToJson( result ) );
                            }

                            // The value is wrapped under a single key: the property name, or the
                            // first ResponseId id. Example: UserId with no attribute gives
                            // {"UserId": value}.
                            Dictionary<string, object> content = new Dictionary<string, object>();
                            String responseKey = GetResponseKey(property);
                            KGDebug.Verbose("Raw : " + KGJson.ObjectToJson(result));
                            KGDebug.Verbose("Content : " + KGJson.ObjectToJson(content));
                            content[responseKey] = result;
                            KGRawResult temp = KGRawResult.CreateFromRawData(KGResultCode.Success, "", content, null);
                            // The callback runs on this worker thread; AsynchronousRequest queues
                            // it onto the main thread.
                            callback(temp);
                        }
                        else {
                            // The setter takes the value of the first content entry whatever its
                            // key; empty content makes First() throw. Success is reported with
                            // empty content.
                            if (property.GetSetMethod().IsStatic) {
                                property.SetValue(null, req.content.First().Value, new object[] { });
                            }
                            callback(KGRawResult.CreateFromRawData(KGResultCode.Success, "", new Dictionary<string, object>(), null));
                        }
                        // This return runs only once a property was handled. Otherwise the loop
                        // moves on to the next assembly.
                        return;
                    }
                }
            }
            // Reached when no assembly has a matching class, or when the matching classes have no
            // fitting method or property.
            throw new NotImplementedException("Implementation Not Found : " + uri);
        }

        /// <summary>
        /// Returns the member name, or the first id of its ResponseId attribute when one is
        /// present.
        /// </summary>
        private String GetResponseKey( MemberInfo member ) {
            String responseKey = member.Name;
            object attribute = member.GetCustomAttributes(typeof(Impl.ResponseIdAttribute), true).FirstOrDefault();
            if (null != attribute)
                responseKey = ((Impl.ResponseIdAttribute)attribute).id[0];
            return responseKey;
        }

        /// <summary>
        /// Recursively turns NZObject values into dictionaries through RefineResponse and turns
        /// lists of them into lists of dictionaries; other values pass through unchanged.
        /// </summary>
        private object RefineObject(object value) {
            if (value is Impl.NZObject<string, object>) {
                Impl.NZObject<string, object> wrapper = (Impl.NZObject<string, object>)value;
                return RefineResponse(wrapper.GetDictionary());
            }
            else if (value.GetType().IsGenericType && value.GetType().GetGenericArguments()[0].IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                List<object> anyList = (List<object>)value;
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                foreach (object o in anyList) {
                    list.Add((Dictionary<string, object>)RefineObject(o));
                }
                return list;
            }
            else
                return value;
        }

        /// <summary>
        /// Builds a new dictionary at each level and leaves the input unchanged.
        /// </summary>
        private Dictionary<string, object> RefineResponse(Dictionary<string, object> value) {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> entry in value) {
                result[entry.Key] = RefineObject(entry.Value);
            }
            return result;
        }

        /// <summary>
        /// Builds JSON-like text with quoted keys and values written through ToString without
        /// quoting or escaping: {a:1, b:2} gives {"a":1,"b":2}. A null dictionary gives "", and an
        /// empty one gives "{}".
        /// </summary>
        public string GetStringFromDictionary<T1, T2>(Dictionary<T1, T2> fromDic) {
            if (fromDic == null) { return ""; }
            string outTemp = "";

            foreach (KeyValuePair<T1, T2> kv in fromDic) {
                string strTemp = "\"" + kv.Key.ToString() + "\"" + ":" + kv.Value.ToString() + "";
                if (string.IsNullOrEmpty(outTemp)) {
                    outTemp += strTemp;
                }
                else {
                    outTemp = outTemp + "," + strTemp;
                }
            }
            return "{" + outTemp + "}";
        }
        /// <summary>
        /// Builds a delegate that reports only the status: code, description and message, with null
        /// content. A first argument that is not an NZResult throws InvalidCastException, which is
        /// caught and reported as an error result.
        /// </summary>
        public object CreateAction1<T1>(System.Action<KGRawResult> callback, string responseKey) {
            return new System.Action<T1>(x => {
                try {
                    var result = (Impl.NZResult)(object)x;
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromRawData(result.code, result.description, null, result.message));
                    });
                }
                catch (Exception e) {
                    KGDebug.Exception(e);
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromException(e));
                    });
                }
            });
        }

        /// <summary>
        /// With a non-empty key, the value is added under that key, and a repeated key makes
        /// Dictionary.Add throw. With an empty key, an NZObject or plain value replaces the whole
        /// content with its JSON fields, which drops earlier entries; that is why content is passed
        /// by ref. A list of NZObjects becomes a list of dictionaries and is dropped when the key
        /// is empty. A null value is stored as null under the key.
        /// </summary>
        private void UpdateContent(ref Dictionary<string, object> content, string key, object value) {
            if (null == value) {
                content.Add(key, null);
            }
            else if (value.GetType().IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                Impl.NZObject<string, object> wrapper = (Impl.NZObject<string, object>)value;
                KGDebug.Verbose(KGJson.ObjectToJson(wrapper.GetDictionary()));
                if (!string.IsNullOrEmpty(key))
                    content.Add(key, wrapper);
                else
                    content = KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(wrapper.GetDictionary()));
            }
            else if (value.GetType().IsGenericType && value.GetType().GetGenericArguments()[0].IsSubclassOf(typeof(Impl.NZObject<string, object>))) {
                List<object> list = new List<object>();
                foreach (object o in (IEnumerable)value) {
                    Impl.NZObject<string, object> wrapper = (Impl.NZObject<string, object>)o;
                    list.Add(KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(wrapper.GetDictionary())));
                }
                if (!string.IsNullOrEmpty(key))
                    content.Add(key, list);
            }
            else {
                if (!string.IsNullOrEmpty(key))
                    content.Add(key, value);
                else
                    content = KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(value));
            }
        }

        /// <summary>
        /// On failure only the status is reported. On success y is packed under responseKey, any
        /// NZObject stored by UpdateContent is unwrapped to its dictionary, and the content is
        /// round-tripped through JSON into plain data.
        /// </summary>
        public object CreateAction2<T1, T2>(System.Action<KGRawResult> callback, string responseKey) {
            return new System.Action<T1, T2>((x, y) => {
                try {
                    var result = (Impl.NZResult)(object)x;
                    if (!result.isSuccess) {
                        KGApplication.asyncManager.QueueOnMainThread(() => {
                            callback(KGRawResult.CreateFromRawData(result.code, result.description, null, result.message));
                        });
                        return;
                    }
                    KGDebug.Verbose(x.ToString());
                    KGDebug.Verbose(y.ToString());
                    Dictionary<string, object> content = new Dictionary<string, object>();
                    UpdateContent(ref content, responseKey, y);
                    // ToList takes a snapshot, so replacing values while looping does not break
                    // the enumerator.
                    foreach (var entry in content.ToList()) {
                        if (entry.Value is Impl.NZObject<string, object>) {
                            content[entry.Key] = ((Impl.NZObject<string, object>)entry.Value).GetDictionary();
                        }
                    }
                    KGDebug.Verbose(KGJson.ObjectToJson(content));
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        // The JSON round trip runs inside the queued lambda, so serialisation
                        // happens on the main thread.
                        var temp = KGRawResult.CreateFromRawData(result.code, result.description, KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(content)), result.message);
                        callback(temp);
                    });
                }
                catch (Exception e) {
                    KGDebug.Exception(e);
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromException(e));
                    });
                }
            });
        }

        /// <summary>
        /// Packs two outputs under key1 and key2. This delegate has no catch, so its exceptions
        /// reach the implementation that invoked the callback.
        /// </summary>
        public object CreateAction3<T1, T2, T3>(System.Action<KGRawResult> callback, string key1, string key2) {
            return new System.Action<T1, T2, T3>((x, y, z) => {
                Impl.NZResult result = (Impl.NZResult)(object)x;
                Dictionary<string, object> content = new Dictionary<string, object>();
                if (!result.isSuccess) {
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromRawData(result.code, result.description, null, result.message));
                    });
                    return;
                }
                // Order matters: an empty key1 replaces the content with y's fields before z is
                // added, while an empty key2 discards y's entry.
                UpdateContent(ref content, key1, y);
                UpdateContent(ref content, key2, z);
                KGDebug.Debug("content in json : " + KGJson.ObjectToJson(content));
                KGApplication.asyncManager.QueueOnMainThread(() => {
                    var temp = KGRawResult.CreateFromRawData(result.code, result.description, KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(content)), result.message);
                    callback(temp);
                });
            });
        }
        /// <summary>
        /// Same pattern as CreateAction3 with three outputs, packed in order under key1 to key3.
        /// </summary>
        public object CreateAction4<T1, T2, T3, T4>(System.Action<KGRawResult> callback, string key1, string key2, string key3) {
            return new System.Action<T1, T2, T3, T4>((x, y, z, w) => {
                Impl.NZResult result = (Impl.NZResult)(object)x;
                Dictionary<string, object> content = new Dictionary<string, object>();
                if (!result.isSuccess) {
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromRawData(result.code, result.description, null, result.message));
                    });
                    return;
                }
                UpdateContent(ref content, key1, y);
                UpdateContent(ref content, key2, z);
                UpdateContent(ref content, key3, w);
                KGApplication.asyncManager.QueueOnMainThread(() => {
                    var temp = KGRawResult.CreateFromRawData(result.code, result.description, KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(content)), result.message);
                    callback(temp);
                });
            });
        }
        /// <summary>
        /// Uses Base.Action, so this arity only fits callback parameters declared with that
        /// delegate type; four outputs are packed in order.
        /// </summary>
        public object CreateAction5<T1, T2, T3, T4, T5>(System.Action<KGRawResult> callback, string key1, string key2, string key3, string key4) {
            return new Base.Action<T1, T2, T3, T4, T5>((x, y, z, w, u) => {
                Impl.NZResult result = (Impl.NZResult)(object)x;
                Dictionary<string, object> content = new Dictionary<string, object>();
                if (!result.isSuccess) {
                    KGApplication.asyncManager.QueueOnMainThread(() => {
                        callback(KGRawResult.CreateFromRawData(result.code, result.description, null, result.message));
                    });
                    return;
                }
                UpdateContent(ref content, key1, y);
                UpdateContent(ref content, key2, z);
                UpdateContent(ref content, key3, w);
                UpdateContent(ref content, key4, u);
                KGApplication.asyncManager.QueueOnMainThread(() => {
                    var temp = KGRawResult.CreateFromRawData(result.code, result.description, KGJson.JsonToObject<Dictionary<string, object>>(KGJson.ObjectToJson(content)), result.message);
                    callback(temp);
                });
            });
        }
        /// <summary>
        /// Blocks the calling thread until the callback produces a result into the future.
        /// </summary>
        public KGRawResult SynchronousRequest<T>(KGRequestContext<T> ctx, KGRawRequest req) {
            KGFuture<KGRawResult> ft = new KGFuture<KGRawResult>();
            AsynchronousRequest<T>(ctx, req, (x) => ft.Produce(x));
            return ft.Acquire();
        }

        /// <summary>
        /// Matches only three exact URI strings, and any other URI is ignored. Listener callbacks
        /// are passed straight through without main-thread queuing; the connection result is cast
        /// to NZObject and sent as its dictionary.
        /// </summary>
        public void RegisterNotiHandler(string uri, System.Action<KGRawResult> callback) {
            KGDebug.Verbose("RegisterNotiHandler : " + uri);
            if (uri == "Noti://Session.notifyOnlinePushMessage") {
                Impl.KGSession.RegisterOnlinePushListener((Dictionary<string, object> msg) => {
                    callback(KGRawResult.CreateFromRawData(KGResultCode.Success, "", new Dictionary<string, object>() { { "message", msg } }, null));
                });
            }
            else if (uri == "Noti://GameServer.notifyGameServerMessage") {
                Impl.NZGameServer.RegisterGameServerMessageListener((_uri, msg) => {
                    callback(KGRawResult.CreateFromRawData(KGResultCode.Success, "", new Dictionary<string, object>() { { "uri", _uri }, { "message", msg } }, null));
                });
            }
            else if (uri == "Noti://GameServer.notifyConnectionState") {
                Impl.NZGameServer.RegisterGameServerConnectionListener((state, result) => {
                    callback(KGRawResult.CreateFromRawData(KGResultCode.Success, "", new Dictionary<string, object>() { { "connectionState", state.ToString() }, { "connectionResult", ((Impl.NZObject<string, object>)result).GetDictionary() } }, null));
                });
            }
        }

        public void UnregisterNotiHandler(string uri) {
            KGDebug.Verbose("UnregisterNotiHandler : " + uri);
        }
    }

}
