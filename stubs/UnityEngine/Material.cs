// Stand-in for the Unity engine: materials and shaders (named properties are kept; nothing is rendered).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        Shader() { }

        // Shaders are not shipped: every name finds a blank shader of that name (the same one each time).
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (byName)
            {
                Shader s;
                if (!byName.TryGetValue(name, out s) || s.destroyed) byName[name] = s = new Shader { name = name };
                return s;
            }
        }
        public bool isSupported { get { return true; } }

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                int id;
                if (!ids.TryGetValue(name, out id)) ids[name] = id = ids.Count;
                return id;
            }
        }
    }

    public class Material : Object
    {
        // Properties by id. The table is never changed in place (a write makes a new one), so a copy
        // made by Instantiate shares nothing that changes later.
        Dictionary<int, object> values = new Dictionary<int, object>();

        // A blank placeholder (art not shipped) has the engine's error shader.
        Material() { shader = Shader.Find("Hidden/InternalErrorShader"); }
        public Material(Shader shader) { this.shader = shader; name = ""; }
        public Material(Material source)
        {
            if (source == null) throw new ArgumentNullException("source");
            shader = source.shader;
            name = source.name;
            values = source.values;
        }

        public Shader shader { get; set; }

        void Set(int id, object value) { var d = new Dictionary<int, object>(values); d[id] = value; values = d; }
        T Get<T>(int id)
        {
            object v;
            return values.TryGetValue(id, out v) && v is T ? (T)v : default(T);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { Set(nameID, value); }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public Color GetColor(int nameID) { return Get<Color>(nameID); }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { Set(nameID, value); }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public float GetFloat(int nameID) { return Get<float>(nameID); }

        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { Set(nameID, value); }

        public void SetMatrix(string name, Matrix4x4 value) { SetMatrix(Shader.PropertyToID(name), value); }
        public void SetMatrix(int nameID, Matrix4x4 value) { Set(nameID, value); }

        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { Set(nameID, value); }
        public Texture GetTexture(string name) { return GetTexture(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID); }
    }
}
