/*
 * Finds a Crashlytics type by reflection at runtime, with no compile-time reference, and forwards
 * log lines and key-value pairs to it. Initialize must run first because it sets hasCrashlytics;
 * until then Log and SetKeyValue return at once. playerId and isTestPlayer are write-only
 * shortcuts for SetKeyValue.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Midavex.Internal.Services
{
    internal class Crashlytics
    {
        public static bool hasCrashlytics { get; private set; }
        private static Type crashlytics { get; set; }

        public static string playerId { set { SetKeyValue("midavex.sdk.playerId", value); } }
        /// <summary>
        /// bool.ToString stores the flag as "True" or "False".
        /// </summary>
        public static bool isTestPlayer { set { SetKeyValue("midavex.sdk.testplayer", value.ToString()); } }

        public static void Initialize()
        {
            crashlytics = null;

            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies)
            {
                // GetTypes can throw for assemblies whose types fail to load; the empty catch
                // skips that assembly and the search goes on.
                try
                {
                    // The first type in namespace Fabric.Crashlytics whose name contains
                    // "Crashlytics" is taken, and the break ends the scan.
                    var crashlyticsType = assembly.GetTypes().Where(x => x.Namespace == "Fabric.Crashlytics").Where(x => x.Name.Contains("Crashlytics")).FirstOrDefault();

                    if (crashlyticsType != null)
                    {
                        crashlytics = crashlyticsType;
                        break;
                    }
                }
                catch
                {

                }
            }

            hasCrashlytics = crashlytics != null;
            Console.WriteLine("[HasCrashlytics] " + hasCrashlytics);
        }

        public static void Log(string message)
        {
            if (!hasCrashlytics)
                return;

            try
            {
                // Calls a public static Log method by name. Any exception, such as a missing
                // member, is swallowed, so logging never throws to the caller.
                crashlytics?.InvokeMember("Log", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, Type.DefaultBinder, null, new object[] { message });
            }
            catch (Exception)
            {
            }
        }

        public static void SetKeyValue(string key, string value)
        {
            if (!hasCrashlytics)
                return;

            try
            {
                crashlytics?.InvokeMember("SetKeyValue", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, Type.DefaultBinder, null, new string[] { key, value });
            }
            catch (Exception)
            {
            }
        }
    }
}
