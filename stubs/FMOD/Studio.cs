// Stand-in for FMOD Studio's low-level API (namespaces FMOD and FMOD.Studio, 1.x): keeps which banks are loaded and which event instances play, and plays nothing.
using System.Collections.Generic;

namespace FMOD
{
    public enum RESULT { OK, ERR_FILE_NOTFOUND, ERR_INVALID_HANDLE, ERR_INVALID_PARAM }

    public struct VECTOR
    {
        public float x, y, z;
    }

    public struct ATTRIBUTES_3D
    {
        public VECTOR position;
        public VECTOR velocity;
        public VECTOR forward;
        public VECTOR up;
    }
}

namespace FMOD.Studio
{
    public enum PLAYBACK_STATE { PLAYING, SUSTAINING, STOPPED, STARTING, STOPPING }
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }
    public enum LOAD_BANK_FLAGS { NORMAL = 0 }

    // The Studio system: the loaded banks and the event descriptions met so far. update() advances the playback states.
    public class System
    {
        readonly Dictionary<string, Bank> banks = new Dictionary<string, Bank>();
        readonly Dictionary<string, EventDescription> events = new Dictionary<string, EventDescription>();

        // A bank is loaded once per path; no sound data is read, so a bank holds no events of its own.
        public RESULT loadBankFile(string filename, LOAD_BANK_FLAGS flags, out Bank bank)
        {
            bank = null;
            if (string.IsNullOrEmpty(filename)) return RESULT.ERR_FILE_NOTFOUND;
            if (!banks.TryGetValue(filename, out bank))
            {
                bank = new Bank(this, filename);
                banks[filename] = bank;
            }
            return RESULT.OK;
        }

        public RESULT unloadAll()
        {
            foreach (Bank b in new List<Bank>(banks.Values)) b.unload();
            return RESULT.OK;
        }

        internal void Forget(Bank bank) { banks.Remove(bank.Path); }

        internal EventDescription Event(string path)
        {
            EventDescription d;
            if (!events.TryGetValue(path ?? "", out d)) events[path ?? ""] = d = new EventDescription(path);
            return d;
        }

        public RESULT update()
        {
            foreach (EventDescription d in events.Values) d.Advance();
            return RESULT.OK;
        }
    }

    public class Bank
    {
        readonly System system;
        readonly List<EventDescription> eventList = new List<EventDescription>();
        internal string Path { get; private set; }
        internal Bank(System system, string path) { this.system = system; Path = path; }

        public RESULT unload()
        {
            system.Forget(this);
            return RESULT.OK;
        }

        public RESULT getEventCount(out int count)
        {
            count = eventList.Count;
            return RESULT.OK;
        }

        public RESULT getEventList(out EventDescription[] array)
        {
            array = eventList.ToArray();
            return RESULT.OK;
        }
    }

    public class EventDescription
    {
        readonly List<EventInstance> instances = new List<EventInstance>();
        internal string Path { get; private set; }
        internal EventDescription(string path) { Path = path; }

        internal EventInstance CreateInstance()
        {
            var e = new EventInstance(this);
            instances.Add(e);
            return e;
        }

        internal void Remove(EventInstance e) { instances.Remove(e); }

        internal void Advance()
        {
            foreach (EventInstance e in instances.ToArray()) e.Advance();
        }

        public RESULT getInstanceCount(out int count)
        {
            count = instances.Count;
            return RESULT.OK;
        }

        public RESULT getInstanceList(out EventInstance[] array)
        {
            array = instances.ToArray();
            return RESULT.OK;
        }
    }

    // One playing (or stopped) event. Its sound has no length here, so it plays until stopped; a released instance goes away once stopped.
    public class EventInstance
    {
        readonly EventDescription description;
        readonly List<KeyValuePair<string, float>> parameters = new List<KeyValuePair<string, float>>();
        PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
        bool released, gone, paused;
        float volume = 1f;
        ATTRIBUTES_3D attributes;

        internal EventInstance(EventDescription description) { this.description = description; }

        internal void Advance()
        {
            if (state == PLAYBACK_STATE.STARTING) state = PLAYBACK_STATE.PLAYING;
            else if (state == PLAYBACK_STATE.STOPPING) state = PLAYBACK_STATE.STOPPED;
            if (released && state == PLAYBACK_STATE.STOPPED) Destroy();
        }

        void Destroy()
        {
            gone = true;
            description.Remove(this);
        }

        public RESULT start()
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            state = PLAYBACK_STATE.STARTING;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            if (mode == STOP_MODE.IMMEDIATE) state = PLAYBACK_STATE.STOPPED;
            else if (state != PLAYBACK_STATE.STOPPED) state = PLAYBACK_STATE.STOPPING;
            if (released && state == PLAYBACK_STATE.STOPPED) Destroy();
            return RESULT.OK;
        }

        public RESULT release()
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            released = true;
            if (state == PLAYBACK_STATE.STOPPED) Destroy();
            return RESULT.OK;
        }

        // A handle that no longer exists reads as stopped.
        public RESULT getPlaybackState(out PLAYBACK_STATE s)
        {
            s = gone ? PLAYBACK_STATE.STOPPED : state;
            return gone ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }

        public RESULT setPaused(bool value)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            paused = value;
            return RESULT.OK;
        }

        public RESULT setVolume(float value)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            volume = value;
            return RESULT.OK;
        }

        public RESULT set3DAttributes(ATTRIBUTES_3D value)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            attributes = value;
            return RESULT.OK;
        }

        public RESULT setParameterValue(string name, float value)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            int i = parameters.FindIndex(p => p.Key == name);
            if (i < 0) parameters.Add(new KeyValuePair<string, float>(name, value));
            else parameters[i] = new KeyValuePair<string, float>(name, value);
            return RESULT.OK;
        }

        public RESULT setParameterValueByIndex(int index, float value)
        {
            if (gone) return RESULT.ERR_INVALID_HANDLE;
            if (index < 0 || index >= parameters.Count) return RESULT.ERR_INVALID_PARAM;
            parameters[index] = new KeyValuePair<string, float>(parameters[index].Key, value);
            return RESULT.OK;
        }

        public RESULT getParameterCount(out int count)
        {
            count = parameters.Count;
            return gone ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }
    }
}
