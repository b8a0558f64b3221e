// Stand-in for the Unity engine: facts about the device, taken from this machine (no graphics device).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }

    public static class SystemInfo
    {
        static string uniqueId;

        // Stable per data root: made once and kept in a file there (per machine when that cannot be written).
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (uniqueId != null) return uniqueId;
                string file = Path.Combine(EngineLoop.DataRoot, "device_id");
                try
                {
                    if (File.Exists(file))
                    {
                        string s = File.ReadAllText(file).Trim();
                        if (Regex.IsMatch(s, "^[0-9a-f]{32}$")) return uniqueId = s;
                    }
                    // A random id kept in a file, where Unity derives the identifier from the
                    // device's hardware.
                    string id = Guid.NewGuid().ToString("N");
                    Directory.CreateDirectory(EngineLoop.DataRoot);
                    File.WriteAllText(file, id);
                    return uniqueId = id;
                }
                catch (Exception)
                {
                    using (var md5 = System.Security.Cryptography.MD5.Create())
                        return uniqueId = string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2")));
                }
            }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType
        {
            get
            {
                try
                {
                    string line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));
                    if (line != null) return line.Substring(line.IndexOf(':') + 1).Trim();
                }
                catch (Exception) { }
                return Environment.Is64BitOperatingSystem ? "x86_64" : "x86";
            }
        }
        // Megabytes of physical memory.
        public static int systemMemorySize
        {
            get
            {
                try
                {
                    string line = File.ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:"));
                    if (line != null) return (int)(long.Parse(Regex.Match(line, "[0-9]+").Value) / 1024);
                }
                catch (Exception) { }
                // When /proc/meminfo cannot be read, this gives the process's working set, not the
                // machine's physical memory.
                return (int)(Environment.WorkingSet / (1024 * 1024));
            }
        }
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
        public static bool graphicsMultiThreaded { get { return false; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
        public static int maxTextureSize { get { return 8192; } }
        public static int supportedRenderTargetCount { get { return 1; } }
    }
}

namespace UnityEngine.iOS
{
    public enum DeviceGeneration { Unknown = 0 }

    public static class Device
    {
        public static DeviceGeneration generation { get { return DeviceGeneration.Unknown; } }
    }
}
