// Stand-in for Unity Ads (UnityEngine.Advertisements, not its code): no network. It is ready for
// any placement, and a shown video ends with `result`, Finished unless a test's own call sets it.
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
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId)
        {
            Show(placementId, new ShowOptions());
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            AdRecord.add("Unity Ads " + placementId + " shown");
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
