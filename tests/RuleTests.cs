/*
 * Checks game rules as xUnit facts. Each test drives the game through the base class's scripted
 * Run commands and helpers such as Ride, Crash and Reload, then asserts on scene objects through
 * Get and Shows, on PlayerPrefs values, and on the logged text in Out. Tests set PlayerPrefs keys,
 * advertisement flags or Screen values before they load or ride. NextRun chains a retry, sixty
 * frames and a bomb touch on Player, so each call adds one finished run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Game
{
    void NextRun() => Run("click Retry", "frames 60", "touch bomb Player", "frames 1");

    [Fact]
    public void Play_OnALockedCartStartsNothing()
    {
        Run("frames 2", "click Next", "click Play", "frames 2");
        // After Next and Play are clicked, AddRail on Managers stays disabled and the menu stays
        // up, so no run begins.
        Assert.False(Get<AddRail>("Managers").enabled);
        Assert.True(Shows("Menu"));
        Assert.DoesNotContain("Play pressed", Out);
    }

    [Fact]
    public void Tutorial_OnlyOnTheFirstFourRuns()
    {
        // A stored tutorial count of 4 means the Tutorial object must stay hidden after sixty
        // frames of riding.
        PlayerPrefs.SetInt("tutorial", 4);
        Ride(60);
        Assert.False(Shows("Tutorial"));
    }

    [Fact]
    public void Continue_DimmedUnderFiftyCashDoesNothing()
    {
        Ride(660);
        Crash();
        // With no stored cash, the Continue image has alpha below one, and clicking it leaves the
        // end window up with cash still at zero.
        Assert.True(Get<Image>("Continue").color.a < 1);
        Run("click Continue");
        Assert.True(Shows("EndWindow"));
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void ContinueByVideo_ChartboostPaysNoGold()
    {
        // With Advertisement support off, the video goes through Chartboost; the run continues
        // with the end window hidden, and the cash of 60 is unchanged.
        UnityEngine.Advertisements.Advertisement.isSupported = false;
        PlayerPrefs.SetInt("cash", 60);
        Ride(660);
        Crash();
        Run("click WatchVideo", "frames 1");
        Assert.Contains("Chartboost: video shown at GameOver", Out);
        Assert.False(Shows("EndWindow"));
        Assert.Equal(60, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void VideoForGold_ChartboostAddsTwenty()
    {
        UnityEngine.Advertisements.Advertisement.isSupported = false;
        Reload();
        Run("click ChestButton", "frames 1");
        Assert.Contains("Chartboost: video shown at HomeScreen", Out);
        // Starting from zero cash, one chest click adds 20, both in PlayerPrefs and in the Cash
        // label.
        Assert.Equal(20, PlayerPrefs.GetInt("cash"));
        Assert.Equal("20", Get<Text>("Cash").text);
        Assert.Contains("sound: gold_plus", Out);
    }

    [Fact]
    public void ChestButton_BuysWithCashHidesWithoutCashOrVideo()
    {
        UnityEngine.Advertisements.Advertisement.isSupported = false;
        ChartboostSDK.Chartboost.noFill = true;
        // With no cash, no Unity ads and no Chartboost fill, the chest image is disabled; after
        // cash is set to 100 and the scene reloads, it shows with the btn_chest sprite.
        Reload();
        Assert.False(Get<Image>("ChestButton").enabled);
        PlayerPrefs.SetInt("cash", 100);
        Reload();
        Assert.True(Get<Image>("ChestButton").enabled);
        Assert.Equal("btn_chest", Get<Image>("ChestButton").sprite.name);
    }

    [Fact]
    public void CartToggle_IgnoredWhileTheChestIsOpen()
    {
        PlayerPrefs.SetInt("cash", 100);
        Reload();
        Run("click ChestButton");
        // The scart value won from the chest must survive a forward toggle made while the chest is
        // open.
        int won = PlayerPrefs.GetInt("scart");
        Get<toggleCart>("Menu").toggleC("forward");
        Assert.Equal(won, PlayerPrefs.GetInt("scart"));
        Assert.DoesNotContain("Cart select", Out);
    }

    [Fact]
    public void Interstitial_EveryThirdRunAndNotWithinThirtySeconds()
    {
        Ride(60);
        Crash();
        // The crash ends run one and this call ends run two with no interstitial; the next ends
        // run three and shows one on the phone unit. Three more runs add none, and only after 1800
        // idle frames does the count reach two.
        NextRun();
        Assert.DoesNotContain("interstitial shown", Out);
        NextRun();
        Assert.Equal(1, Count("MoPub: interstitial shown for YOUR_MOPUB_PHONE_AD_UNIT_ID"));
        NextRun();
        NextRun();
        NextRun();
        Assert.Equal(1, Count("interstitial shown"));
        Run("frames 1800");
        NextRun();
        Assert.Equal(2, Count("interstitial shown"));
    }

    [Fact]
    public void Interstitial_NeverWhenAdsAreRemoved()
    {
        PlayerPrefs.SetInt("ads", 1);
        Ride(60);
        Crash();
        NextRun();
        NextRun();
        Assert.DoesNotContain("interstitial", Out);
    }

    [Fact]
    public void Slide_OverTwoSecondsEndsTheRunAndAnExitWithNoEnterCountsNothing()
    {
        Ride(60);
        // Exits with no earlier enter leave kiek and kiekRear at zero; after the enters and 60
        // frames, kiekRear is 1 and the first child emits 30, yet the run ends only 70 frames
        // later.
        Run("leave rail Player", "leave top hitRear");
        slide s = Body.GetComponent<slide>();
        Assert.Equal(0, s.kiek + s.kiekRear);
        Run("touch rail Player", "touch top hitRear", "frames 60");
        Assert.Equal(1, s.kiekRear);
        Assert.Equal(30, Body.transform.GetChild(0).GetComponent<ParticleSystem>().emissionRate);
        Assert.False(Shows("EndWindow"));
        Run("frames 70");
        Assert.True(Shows("EndWindow"));
    }

    [Fact]
    public void StallAndFall_EndTheRun()
    {
        Ride(120);
        // A leftward velocity ends the run within one frame; after a retry, a drop to y -21 does
        // the same.
        Body.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
        Run("frames 1");
        Assert.True(Shows("EndWindow"));
        Run("click Retry", "frames 120");
        Assert.False(Shows("EndWindow"));
        Body.transform.position = new Vector3(Body.transform.position.x, -21, 0);
        Run("frames 1");
        Assert.True(Shows("EndWindow"));
    }

    [Fact]
    public void Score2500_UnlocksFiveAchievementsOnRetryAndQuit()
    {
        Ride(60);
        Crash();
        // A score of 2500 before Retry gives five achievements and one leaderboard post; the same
        // before Quit brings these to ten and two, with no _5000 id.
        ScoreManager.score = 2500;
        Run("click Retry", "frames 60");
        Assert.Equal(5, Count("Play Games: achievement YOUR_ACHIEVEMENT_ID_"));
        Crash();
        ScoreManager.score = 2500;
        Run("click Quit");
        Assert.Equal(10, Count("Play Games: achievement YOUR_ACHIEVEMENT_ID_"));
        Assert.DoesNotContain("_5000", Out);
        Assert.Equal(2, Count("Play Games: score 2500 to YOUR_LEADERBOARD_ID"));
    }

    [Fact]
    public void AdUnit_TabletScreenPicksTheTabletUnit()
    {
        // A 2560 by 1600 screen at 320 dpi, loaded in the editor platform, gives two tablet-unit
        // loads; 1920 by 1080 at 420 dpi then loads the phone unit.
        Screen.width = 2560;
        Screen.height = 1600;
        Screen.dpi = 320;
        Run("frames 2");
        Application.platform = RuntimePlatform.WindowsEditor;
        Reload();
        Assert.Equal(2, Count("interstitial loaded for YOUR_MOPUB_TABLET_AD_UNIT_ID"));
        Screen.width = 1920;
        Screen.height = 1080;
        Screen.dpi = 420;
        Reload();
        Assert.Contains("interstitial loaded for YOUR_MOPUB_PHONE_AD_UNIT_ID", Out);
    }

    [Fact]
    public void EndWindow_AlternatesRateAndCountdownUntilTheGiftClockRunsOut()
    {
        // With the gift clock an hour ahead, end windows alternate between RateEnd and NextGift
        // with a 00:59 countdown; once laikas is set to now, Gift shows instead.
        PlayerPrefs.SetString("laikas", DateTime.UtcNow.AddHours(1).ToString());
        Ride(60);
        Crash();
        Assert.True(Shows("RateEnd") && !Shows("NextGift") && !Shows("Gift"));
        NextRun();
        Assert.True(Shows("NextGift") && !Shows("RateEnd"));
        Assert.Equal("00:59", Get<Text>("Countdown").text);
        NextRun();
        Assert.True(Shows("RateEnd"));
        Run("click RateEnd");
        NextRun();
        NextRun();
        Assert.True(Shows("NextGift") && !Shows("RateEnd"));
        PlayerPrefs.SetString("laikas", DateTime.UtcNow.ToString());
        NextRun();
        Assert.True(Shows("Gift") && !Shows("NextGift"));
    }
}
