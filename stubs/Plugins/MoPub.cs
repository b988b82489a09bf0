// Stand-in for the MoPub interstitial plugin: a requested interstitial loads at once and raises the
// loaded event; showing one prints its ad unit.
using System;

public static class MoPub
{
    public static Action<string> onInterstitialLoadedEvent;

    public static void requestInterstitialAd(string adUnitId, string keywords)
    {
        Console.WriteLine("MoPub: interstitial loaded for " + adUnitId);
        onInterstitialLoadedEvent?.Invoke(adUnitId);
    }

    public static void showInterstitialAd(string adUnitId) => Console.WriteLine("MoPub: interstitial shown for " + adUnitId);
}
