/*
 * Disposable scope used in using blocks. The named constructor stores the class and method names
 * and calls LogEnter, and Dispose calls LogLeave; the parameterless constructor only blanks the
 * names.
 */
using System;

namespace Midavex.Internal {
	internal class Logger : IDisposable
	{
		string klassName;
		string methodName;

		public Logger()
		{
			methodName = "";
			klassName = "";
		}

		public Logger(string _klassName, string _methodName)
		{
			SetDebugData(_klassName, _methodName);
			LogEnter ();
		}

		public void Dispose()
		{
			LogLeave ();
		}

		void SetDebugData(string _klassName, string _methodName)
		{
			klassName = _klassName;
			methodName = _methodName;
		}

		void LogEnter()
		{
			
		}

		void LogLeave()
		{
			
		}
	}

}
