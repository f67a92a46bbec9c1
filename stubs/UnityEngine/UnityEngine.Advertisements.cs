// Stands in for the Unity Ads network (UnityEngine.Advertisements): a plain replacement that shows no real ad.
// It logs the ad that it would show and reports it watched to the end.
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Advertisement: showing " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
