// Stand-in for the Unity engine: the Animator (Mecanim), its controller and state info.
// Controllers are not shipped, so no state machine runs (but for the transitions from any state on a
// trigger that a placeholder controller carries): the Animator keeps its parameters, layer
// weights and the state last played on each layer, whose time runs on the engine's clock (a state
// without a clip lasts 1 s, as in the engine) until it goes back to the layer's entry state. The
// state machine behaviours a (blank) controller's states carry are told of each state's enter,
// update and exit, each Animator running its own copies, as in the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; } = "";
        public int nameHash { get { return Animator.StringToHash(name); } }
        public AnimatorControllerParameterType type { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController() { }
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
        // The behaviours on the controller's states (EngineLoop.PlaceholderStateBehaviour).
        internal readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        // Its transitions from any state: a trigger's hash, the state it plays (EngineLoop.PlaceholderTransition).
        internal readonly Dictionary<int, int> transitions = new Dictionary<int, int>();
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name, m_Path;
        internal float m_Length, m_Normalized;

        public int shortNameHash { get { return m_Name; } }
        public float length { get { return m_Length; } }
        public float normalizedTime { get { return m_Normalized; } }
        // A state without a clip does not loop.
        public bool loop { get { return false; } }
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_Path; }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        sealed class Param { public string name; public AnimatorControllerParameterType type; public float f; public int i; public bool b; }
        sealed class LayerState { public int hash; public float time; public float weight; public int entered; }

        const float BlankStateLength = 1f;
        RuntimeAnimatorController m_Controller;
        readonly Dictionary<int, Param> parameters_ = new Dictionary<int, Param>();
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();

        public float speed { get; set; } = 1f;

        // Replacing the controller puts every parameter back to its default, keeping the set.
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                foreach (Param p in parameters_.Values) { p.f = 0f; p.i = 0; p.b = false; }
                layers.Clear();
            }
        }
        public bool isInitialized { get { return m_Controller != null && gameObject != null && gameObject.activeInHierarchy; } }

        // A blank controller has its base layer only.
        public int layerCount { get { return m_Controller != null ? 1 : 0; } }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                return parameters_.Values.Select(p => new AnimatorControllerParameter { name = p.name, type = p.type }).ToArray();
            }
        }

        // The engine's hash of a name: CRC-32 of its UTF-8 bytes.
        static readonly uint[] crcTable = MakeCrcTable();
        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }

        Param P(int hash, AnimatorControllerParameterType type, bool create)
        {
            Param p;
            if (!parameters_.TryGetValue(hash, out p) && create)
            {
                string n;
                parameters_[hash] = p = new Param { name = names.TryGetValue(hash, out n) ? n : hash.ToString(), type = type };
            }
            return p;
        }
        int H(string name) { int h = StringToHash(name); names[h] = name; return h; }

        public void SetTrigger(string name) { SetTrigger(H(name)); }
        public void SetTrigger(int id) { P(id, AnimatorControllerParameterType.Trigger, true).b = true; }
        public void ResetTrigger(string name) { ResetTrigger(H(name)); }
        public void ResetTrigger(int id) { Param p = P(id, AnimatorControllerParameterType.Trigger, false); if (p != null) p.b = false; }
        public void SetBool(string name, bool value) { SetBool(H(name), value); }
        public void SetBool(int id, bool value) { P(id, AnimatorControllerParameterType.Bool, true).b = value; }
        public bool GetBool(string name) { return GetBool(H(name)); }
        public bool GetBool(int id) { Param p = P(id, AnimatorControllerParameterType.Bool, false); return p != null && p.b; }
        public void SetInteger(string name, int value) { SetInteger(H(name), value); }
        public void SetInteger(int id, int value) { P(id, AnimatorControllerParameterType.Int, true).i = value; }
        public int GetInteger(string name) { return GetInteger(H(name)); }
        public int GetInteger(int id) { Param p = P(id, AnimatorControllerParameterType.Int, false); return p != null ? p.i : 0; }
        public void SetFloat(string name, float value) { SetFloat(H(name), value); }
        public void SetFloat(int id, float value) { P(id, AnimatorControllerParameterType.Float, true).f = value; }
        public float GetFloat(string name) { return GetFloat(H(name)); }
        public float GetFloat(int id) { Param p = P(id, AnimatorControllerParameterType.Float, false); return p != null ? p.f : 0f; }

        LayerState L(int layer)
        {
            LayerState s;
            if (!layers.TryGetValue(layer, out s)) layers[layer] = s = new LayerState { weight = layer == 0 ? 1f : 0f };
            return s;
        }
        public void SetLayerWeight(int layerIndex, float weight) { if (layerIndex > 0 && layerIndex < layerCount) L(layerIndex).weight = weight; }
        public float GetLayerWeight(int layerIndex) { return layerIndex < layerCount ? L(layerIndex).weight : 0f; }

        public void Play(string stateName) { Play(H(stateName)); }
        public void Play(int stateNameHash)
        {
            LayerState s = L(0);
            s.hash = stateNameHash;
            s.time = 0f;
        }
        public void CrossFade(string stateName, float transitionDuration) { Play(H(stateName)); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var info = new AnimatorStateInfo();
            if (layerIndex < 0 || layerIndex >= Math.Max(1, layerCount)) return info;
            LayerState s = L(layerIndex);
            return Info(s.hash, s.time);
        }

        AnimatorStateInfo Info(int hash, float time)
        {
            var info = new AnimatorStateInfo();
            string n;
            info.m_Name = hash;
            info.m_Path = names.TryGetValue(hash, out n) ? StringToHash("Base Layer." + n) : hash;
            info.m_Length = BlankStateLength;
            info.m_Normalized = time / BlankStateLength;
            return info;
        }

        List<StateMachineBehaviour> own;
        RuntimeAnimatorController ownOf;
        Animator ownBy;

        // This Animator's copies of its controller's behaviours (their public fields as set on the controller).
        List<StateMachineBehaviour> Behaviours()
        {
            if (m_Controller == null) return new List<StateMachineBehaviour>();
            if (own == null || ownOf != m_Controller || ownBy != this)
            {
                own = m_Controller.behaviours.Select(b =>
                {
                    var copy = ScriptableObject.CreateInstance(b.GetType());
                    foreach (var f in b.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)) f.SetValue(copy, f.GetValue(b));
                    return (StateMachineBehaviour)copy;
                }).ToList();
                ownOf = m_Controller;
                ownBy = this;
            }
            return own;
        }
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return Behaviours().OfType<T>().ToArray(); }

        // A layer's state changed since the behaviours last heard: the one left exits, the new one enters
        // (a behaviour may play another state meanwhile; that one is told on the next change).
        void Sync(LayerState s, int layer)
        {
            if (s.entered == s.hash) return;
            int left = s.entered;
            s.entered = s.hash;
            if (left != 0)
                foreach (StateMachineBehaviour b in Behaviours()) b.OnStateExit(this, Info(left, BlankStateLength), layer);
            if (s.entered != 0 && s.entered == s.hash)
                foreach (StateMachineBehaviour b in Behaviours()) b.OnStateEnter(this, Info(s.hash, s.time), layer);
        }

        public void Stop() { }

        // The engine moves the states on once a frame; a played state that has run its length goes
        // back to the layer's entry state. The behaviours hear each state's enter, update and exit.
        void LateUpdate()
        {
            // A set trigger that a transition of the controller waits for is used up and plays its state.
            if (m_Controller != null)
                foreach (KeyValuePair<int, int> t in m_Controller.transitions)
                {
                    Param p = P(t.Key, AnimatorControllerParameterType.Trigger, false);
                    if (p != null && p.b) { p.b = false; Play(t.Value); }
                }
            foreach (KeyValuePair<int, LayerState> layer in layers.ToList())
            {
                LayerState s = layer.Value;
                Sync(s, layer.Key);
                s.time += Time.deltaTime * speed;
                if (s.hash != 0 && s.entered == s.hash)
                    foreach (StateMachineBehaviour b in Behaviours()) b.OnStateUpdate(this, Info(s.hash, s.time), layer.Key);
                if (s.hash != 0 && s.time >= BlankStateLength) { s.hash = 0; s.time -= BlankStateLength; Sync(s, layer.Key); }
            }
        }
    }
}
