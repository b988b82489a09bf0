// Stand-in for the Flurry analytics plugin: each call prints what it would send.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The API key and flags go unused, and nothing is sent to Flurry.
/// </summary>
public static class FlurryAndroid
{
    public static void onStartSession(string apiKey, bool logUseOfInstallReferrer, bool enableTestAds) =>
        Console.WriteLine("Flurry: session started");

    public static void setContinueSessionMillis(long millis) => Console.WriteLine("Flurry: continue session after " + millis + " ms");

    public static void logEvent(string eventName) => Console.WriteLine("Flurry: " + eventName);

    public static void logEvent(string eventName, Dictionary<string, string> parameters) =>
        Console.WriteLine("Flurry: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
}
