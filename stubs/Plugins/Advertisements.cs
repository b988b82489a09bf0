// Stand-in for Unity Ads: once initialised, the rewarded zone is ready, and a shown video finishes:
// resultCallback gets Finished in the next frame, once the video has closed.
// isSupported is the switch a test may clear to model a device without Unity Ads.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool allowPrecache;
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("Unity Ads: ready");
        }

        public static bool isReady(string zone) => isSupported && initialized;

        public static void Show(string zone, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: video shown in " + zone);
            VideoClose.After(() => options.resultCallback(ShowResult.Finished));
        }
    }
}
