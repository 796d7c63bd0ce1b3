// Stand-in for UnityEngine.Advertisements (Unity Ads): a video is always ready, and showing one reports it finished.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions) =>
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
