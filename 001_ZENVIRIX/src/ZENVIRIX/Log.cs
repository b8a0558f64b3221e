/*
 * Static logging front end that formats messages and forwards them to sink delegates the host
 * supplies, with per-type switches for debug output. Info, warning, packet, checkpoint and assert
 * messages go through the private Write helpers to _Log, while errors and fatals prefer _LogError.
 * Debug messages pass only when their DBGLogType is switched on in a shared map, which LogConfig
 * fills from an XML file and SetDebugLogEnableVector fills from a dictionary. Nothing is written
 * until the host assigns the sink delegates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace ZENVIRIX
{
    public class Log
    {
        /// <summary>
        /// A type with no entry counts as disabled, so all debug output stays off until LogConfig
        /// or SetDebugLogEnableVector fills the map.
        /// </summary>
        static Dictionary<DBGLogType, bool> dbgEnableMap = new Dictionary<DBGLogType, bool>();
        /// <summary>
        /// Main sink; while it is null, every write that does not go through _LogError is silently
        /// dropped.
        /// </summary>
        public static _LogDelegate _Log = null;
        /// <summary>
        /// Optional separate sink used only by WriteError and WriteFatal, which fall back to _Log
        /// when it is null.
        /// </summary>
        public static _LogDelegate _LogError = null;

        public delegate void _LogDelegate(LogLevel lv, string strLog);

        /// <summary>
        /// Each child of configuration/logfilter/debug names a DBGLogType in its type attribute and
        /// gives true or false in its log4net attribute; for example, type="CUSTOM" log4net="true"
        /// enables CUSTOM. Only the listed types change. An unknown name or a non-boolean value
        /// makes Enum.Parse or bool.Parse throw, leaving the entries read before it applied.
        /// </summary>
        public static void LogConfig(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // Turns off resolution of external resources while the file loads.
            doc.XmlResolver = null;
            doc.Load(filename);
            XmlNode debugNode = doc.SelectSingleNode("configuration/logfilter/debug");
            foreach (XmlNode node in debugNode)
            {
                var logType = (DBGLogType)Enum.Parse(typeof(DBGLogType), node.Attributes["type"].Value.ToString());
                dbgEnableMap[logType] = bool.Parse(node.Attributes["log4net"].Value.ToString());
            }
        }

        /// <summary>
        /// Rewrites the switch for every DBGLogType value, overwriting whatever LogConfig set;
        /// types missing from in_map, or every type when in_map is null, become enabled. For
        /// example, {CUSTOM: false} turns CUSTOM off and every other type on.
        /// </summary>
        public static void SetDebugLogEnableVector(Dictionary<DBGLogType, bool> in_map)
        {
            foreach (DBGLogType logType in Enum.GetValues(typeof(DBGLogType)))
            {
                bool enable = true;
                if (in_map != null)
                {
                    foreach (var pair in in_map)
                    {
                        if (pair.Key == logType)
                        {
                            enable = pair.Value;
                            break;
                        }
                    }
                }
                if (dbgEnableMap.ContainsKey(logType))
                {
                    dbgEnableMap[logType] = enable;
                }
                else
                {
                    dbgEnableMap.Add(logType, enable);
                }
            }
        }

        public static bool IsEnabledDebugLog(DBGLogType dbglv)
        {
            if (dbgEnableMap == null)
            {
                return false;
            }
            lock (dbgEnableMap)
            {
                // Requires both an entry and a true value.
                return dbgEnableMap.ContainsKey(dbglv) && dbgEnableMap[dbglv];
            }
        }

        /// <summary>
        /// The argument is unboxed to int, so it must be a boxed int or a boxed int-based enum
        /// value; any other boxed type throws InvalidCastException.
        /// </summary>
        public static bool IsEnabledDebugLog(object dbglv)
        {
            return IsEnabledDebugLog((DBGLogType)(int)dbglv);
        }

        static void Write(LogLevel lv, string strLog)
        {
            if (_Log == null)
            {
                return;
            }
            _Log(lv, strLog);
        }

        /// <summary>
        /// Puts the title in brackets before the text, so the title INFO and the text x=5 produce
        /// [INFO]x=5.
        /// </summary>
        static void Write(LogLevel lv, string strTitle, string strLog)
        {
            if (_Log == null)
            {
                return;
            }
            _Log(lv, string.Format("[{0}]{1}", strTitle, strLog));
        }

        /// <summary>
        /// Formats before the null check, so a malformed format string throws even when no sink is
        /// set.
        /// </summary>
        static void Write(LogLevel lv, string strTitle, string strLog, params object[] args)
        {
            Write(lv, strTitle, string.Format(strLog, args));
        }

        /// <summary>
        /// Calls, including evaluation of their arguments, are removed from code compiled without
        /// the LOG_PACKET symbol.
        /// </summary>
        [Conditional("LOG_PACKET")]
        public static void WritePACKET(string strLog, params object[] args)
        {
            Write(LogLevel.Info, "PACKET", strLog, args);
        }

        [Conditional("LOG_PACKET")]
        public static void WritePACKET(string strLog)
        {
            Write(LogLevel.Info, "PACKET", strLog);
        }

        public static void WriteWarning(string strLog, params object[] args)
        {
            Write(LogLevel.Warn, "WARNING", strLog, args);
        }

        /// <summary>
        /// Single-string overloads like this one skip string.Format, so braces in the text are
        /// written literally.
        /// </summary>
        public static void WriteWarning(string strLog)
        {
            Write(LogLevel.Warn, "WARNING", strLog);
        }

        public static void WriteINFO(string strLog, params object[] args)
        {
            Write(LogLevel.Info, "INFO", strLog, args);
        }

        public static void WriteINFO(string strLog)
        {
            Write(LogLevel.Info, "INFO", strLog);
        }

        /// <summary>
        /// Formatting runs only when the type is enabled, and debug lines carry no title prefix.
        /// </summary>
        public static void WriteDEBUG(DBGLogType logType, string strLog, params object[] args)
        {
            if (IsEnabledDebugLog(logType))
            {
                Write(LogLevel.Debug, string.Format(strLog, args));
            }
        }

        public static void WriteDEBUG(DBGLogType logType, string strLog)
        {
            if (IsEnabledDebugLog(logType))
            {
                Write(LogLevel.Debug, strLog);
            }
        }

        /// <summary>
        /// Untyped debug output is governed by the CUSTOM switch.
        /// </summary>
        public static void WriteDEBUG(string strLog)
        {
            if (IsEnabledDebugLog(DBGLogType.CUSTOM))
            {
                Write(LogLevel.Debug, strLog);
            }
        }

        /// <summary>
        /// Logs at Fatal level under the ASSERT title only when cond is false; it neither throws
        /// nor stops execution. Without args the text is not passed through string.Format.
        /// </summary>
        public static void ASSERT(bool cond, string strLog, params object[] args)
        {
            if (!cond)
            {
                if (args != null && args.Length > 0)
                {
                    Write(LogLevel.Fatal, "ASSERT", strLog, args);
                }
                else
                {
                    Write(LogLevel.Fatal, "ASSERT", strLog);
                }
            }
        }

        public static void OutCHECKPOINT(string strLog)
        {
            Write(LogLevel.Info, "CHECKPOINT", strLog);
        }

        public static void OutCHECKPOINT(string strLog, params object[] args)
        {
            OutCHECKPOINT(string.Format(strLog, args));
        }

        /// <summary>
        /// Error lines carry no title prefix and are dropped when both sinks are null.
        /// </summary>
        public static void WriteError(string strLog)
        {
            if (_LogError != null)
            {
                _LogError(LogLevel.Error, strLog);
            }
            else if (_Log != null)
            {
                _Log(LogLevel.Error, strLog);
            }
        }

        public static void WriteError(string strLog, params object[] args)
        {
            WriteError(string.Format(strLog, args));
        }

        /// <summary>
        /// Same routing as WriteError, at Fatal level.
        /// </summary>
        public static void WriteFatal(string strLog)
        {
            if (_LogError != null)
            {
                _LogError(LogLevel.Fatal, strLog);
            }
            else if (_Log != null)
            {
                _Log(LogLevel.Fatal, strLog);
            }
        }
    }
}
