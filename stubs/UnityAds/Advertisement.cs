// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: always ready; a shown ad is
// logged and ends with nextResult, Finished unless a test chooses another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isInitialized
        {
            get { return true; }
        }

        public static bool IsReady()
        {
            return true;
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad shown: " + placementId);
            if (options != null && options.resultCallback != null)
                options.resultCallback(nextResult);
        }
    }
}
