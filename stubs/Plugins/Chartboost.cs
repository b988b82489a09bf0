// Stand-in for the Chartboost rewarded-video plugin: a cached location has a video, and showing it
// plays it and raises the completed event with its location in the next frame, once the video has
// closed. noFill is the switch a test may set to model a network with no video.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public enum CBLocation { HomeScreen, GameOver }

    public static class Chartboost
    {
        public static bool noFill;
        public static Action<CBLocation> didCompleteRewardedVideo;
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (noFill) return;
            cached.Add(location);
            Console.WriteLine("Chartboost: video cached at " + location);
        }

        public static bool hasRewardedVideo(CBLocation location) => !noFill && cached.Contains(location);

        public static void showRewardedVideo(CBLocation location)
        {
            Console.WriteLine("Chartboost: video shown at " + location);
            VideoClose.After(() => didCompleteRewardedVideo?.Invoke(location));
        }
    }
}
