// Stand-in for Unity Ads (namespace UnityEngine.Advertisements).
// No ad network is reached: every placement is ready, and showing one prints a line
// and reports at once that the video was watched to the end (ShowResult.Finished).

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
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            UnityEngine.Debug.Log("Unity Ads: video '" + placementId + "' shown to the end");
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
