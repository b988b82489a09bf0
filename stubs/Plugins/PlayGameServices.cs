// Stand-in for the Google Play games services plugin: a local player, the achievements unlocked and
// each leaderboard's best score, kept in memory. signedIn is the switch a test may clear.
using System;
using System.Collections.Generic;
using System.Linq;

public static class PlayGameServices
{
    public static bool signedIn;
    static List<string> achievements = new List<string>();
    static Dictionary<string, long> boards = new Dictionary<string, long>();

    public static void authenticate()
    {
        signedIn = true;
        Console.WriteLine("Play Games: signed in");
    }

    public static bool isSignedIn() => signedIn;

    public static void unlockAchievement(string id, bool showsCompletionNotification)
    {
        if (!achievements.Contains(id)) achievements.Add(id);
        Console.WriteLine("Play Games: achievement " + id);
    }

    public static void submitScore(string leaderboardId, long score, string metadata)
    {
        boards[leaderboardId] = Math.Max(score, boards.TryGetValue(leaderboardId, out long best) ? best : 0);
        Console.WriteLine("Play Games: score " + score + " to " + leaderboardId);
    }

    public static void showAchievements() => Console.WriteLine("Play Games: achievements " + string.Join(", ", achievements));

    public static void showLeaderboards() =>
        Console.WriteLine("Play Games: leaderboards " + string.Join(", ", boards.Select(b => b.Key + " " + b.Value)));
}
