// Stand-in for the Unity Ads plugin, whose ad service can't be reached here: it holds one ad at a
// time, loads none while ADS_NO_FILL names unity, and hands the callback the ADS_RESULT of a show.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
    public static class Advertisement
    {
        static bool ready;
        public static void Initialize(string gameId, bool testMode)
        {
            ready |= Array.IndexOf((Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? "").Split(','), "unity") < 0;
        }
        public static bool IsReady()
        {
            return ready;
        }
        public static bool IsReady(string placementId)
        {
            return ready;
        }
        public static void Show()
        {
            Show(null, new ShowOptions());
        }
        public static void Show(string placementId, ShowOptions options)
        {
            if (ready)
            {
                ready = false;
                Debug.Log("Unity Ads shows " + (placementId == null ? "an interstitial" : "a video at " + placementId));
                options.resultCallback?.Invoke(Enum.Parse<ShowResult>(Environment.GetEnvironmentVariable("ADS_RESULT") ?? "Finished"));
            }
        }
    }
}
