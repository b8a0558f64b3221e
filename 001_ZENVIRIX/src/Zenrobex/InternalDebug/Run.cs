using System;

namespace Zenrobex.InternalDebug
{
    /// <summary>
    /// One piece of debug drawing scheduled on CoroutineHelper: onGUIaction runs in every OnGUI
    /// until it is aborted or done, and a done entry is dropped in the next Update.
    /// </summary>
    public class Run
    {
        public Action onGUIaction;
        public bool abort;
        public bool isDone;
    }
}
