// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a plain stand-in, only the
// members the scripts call. No ads exist here: a placement is ready unless a test switches it off,
// and a show reports Finished at once through ShowOptions.resultCallback.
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
        /// <summary>Test switch: false makes no placement ready, to reach the callers' fallbacks.</summary>
        public static bool Ready = true;

        public static bool IsReady(string placementId)
        {
            return Ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                Host.Print("[ads] Unity Ads video shown (placement " + placementId + ")");
                result = ShowResult.Finished;
            }
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}
