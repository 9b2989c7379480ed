// Stand-in for the Unity Ads SDK: no ad network can be reached here, so no ad is ever ready and a
// rewarded video fails. Only a test's own call sets ready or result.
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
        public static bool ready;
        public static ShowResult result = ShowResult.Failed;

        public static void Initialize(string gameId)
        {
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show(string zoneId)
        {
            Console.WriteLine("Unity Ads: show " + zoneId);
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Show(zoneId);
            options.resultCallback(result);
        }
    }
}
