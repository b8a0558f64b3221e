// Stand-in for Unity's Advertisements package (namespace UnityEngine.Advertisements): no ad service on this device, so no ad is ever ready unless a test says so.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
        public string gamerSid { get; set; }
    }

    public static class Advertisement
    {
        // Stand-in only: a test sets this to have every placement ready; a shown ad then finishes at once.
        public static bool StandInReady { get; set; }

        public static bool isSupported { get { return StandInReady; } }
        public static bool isInitialized { get { return StandInReady; } }
        public static bool isShowing { get; private set; }

        public static bool IsReady() { return StandInReady; }
        public static bool IsReady(string placementId) { return StandInReady; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult r = StandInReady ? ShowResult.Finished : ShowResult.Failed;
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(r);
        }
    }
}
