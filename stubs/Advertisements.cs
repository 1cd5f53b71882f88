// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no ad is shown; an ad is
// always ready, and Show hands the result held in Advertisement.result to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>How the next ad ends: Finished unless a test sets another.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Advertisement.Show(" + placementId + ") " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
