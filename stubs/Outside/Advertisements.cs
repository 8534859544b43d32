// Stand-in for the Unity Ads library (UnityEngine.Advertisements) that UnityAdsCont calls. No ad is shown:
// Show reports at once how the ad "ended" through options.resultCallback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        /// <summary>Test lever: how the next shown ads end (default Finished). Cleared by the host reset.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        /// <summary>True once Initialize has run.</summary>
        public static bool IsReady() { return initialized; }

        /// <summary>Calls options.resultCallback with nextResult, or Failed when not initialised.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = initialized ? nextResult : ShowResult.Failed;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        internal static void Reset()
        {
            initialized = false;
            nextResult = ShowResult.Finished;
        }
    }
}
