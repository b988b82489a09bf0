using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does for a player, from launch to the links.
public class JobTests : Game
{
    [Fact]
    public void Launch_ShowsTheMenuWithCartZeroUnlocked()
    {
        // Mute is saved before any frame runs, so at launch every AudioSource on the Sounds object
        // is expected to be disabled.
        PlayerPrefs.SetInt("mute", 1);
        Run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("cart0"));
        Assert.NotEqual("", PlayerPrefs.GetString("laikas"));
        Assert.All(GameObject.FindGameObjectWithTag("Sounds").GetComponents<AudioSource>(), s => Assert.False(s.enabled));
        // On the menu the camera sits left of zero, and the body is the cart-0 clone at full red.
        Assert.True(CameraX < 0);
        Assert.Equal("Body(Clone)", Body.name);
        Assert.Equal(1f, Body.GetComponent<SpriteRenderer>().color.r);
        Assert.Equal("0", Get<Text>("Cash").text);
        Assert.Contains("Flurry: session started", Out);
    }

    [Fact]
    public void ChooseCart_WrapsOverEightAndDimsALockedOne()
    {
        // Prev from cart 0 wraps to the last cart. The pref scart keeps the zero-based index 7,
        // while CartNumber shows index + 1 over 8, giving "8/8".
        Run("frames 2", "click Prev");
        Assert.Equal("8/8", Get<Text>("CartNumber").text);
        Assert.Equal(7, PlayerPrefs.GetInt("scart"));
        // Cart 7 is locked, so its body is drawn with red 0 and the Play image is dimmed below
        // full alpha.
        Assert.Equal(0f, Body.GetComponent<SpriteRenderer>().color.r);
        Assert.True(Get<Image>("Play").color.a < 1);
        // Next wraps from 7 back to 0, shown as "1/8". After 120 frames Play is at full alpha
        // again and the cart number has faded below half alpha.
        Run("click Next", "frames 120");
        Assert.Equal("1/8", Get<Text>("CartNumber").text);
        Assert.Equal(1f, Get<Image>("Play").color.a);
        Assert.True(Get<Text>("CartNumber").color.a < 0.5f);
    }

    [Fact]
    public void StartRun_StartsEngineSpawnersAndTutorial()
    {
        // With last 40 and best 90 saved, the Last marker is expected at x 40 and the Record
        // marker is shown during the run.
        PlayerPrefs.SetFloat("last", 40);
        PlayerPrefs.SetFloat("best", 90);
        Ride(40);
        Assert.Contains("sound: engine", Out);
        Assert.True(Get<AddRail>("Managers").enabled && Get<AddGold>("Managers").enabled);
        Assert.True(Get<marker>("Marker").enabled && Get<OffsetChange>("Layer0").enabled);
        Assert.Equal(40, Find("Last").transform.position.x);
        Assert.True(Shows("Record"));
        Assert.Equal("cart_icon0", Get<SpriteRenderer>("CartIcon").sprite.name);
        Assert.True(Shows("Tutorial"));
        // The first run shows the tutorial and stores tutorial = 1. The tutorial is expected to be
        // hidden within the next 400 frames.
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Run("frames 400");
        Assert.False(Shows("Tutorial"));
    }

    [Fact]
    public void Steer_TheFingerSetsTheHeightAndRailsAreLaid()
    {
        Ride(10);
        // A hold at y 1080 brings the Creator to about 9, to one decimal place. A hold at y 0
        // takes it below -5, and rails, tops and joints are laid along the way.
        Run("hold 960 1080 400");
        Assert.Equal(9, Find("Creator").transform.position.y, 1);
        Run("hold 960 0 100");
        Assert.True(Find("Creator").transform.position.y < -5);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("top"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("joint"));
        // No rail may be left more than 34 units behind the camera, and the camera's orthographic
        // size is expected to grow above 9.
        Assert.All(GameObject.FindGameObjectsWithTag("rail"), r => Assert.True(r.transform.position.x > CameraX - 34));
        Assert.True(Get<SpriteRenderer>("Creator").enabled);
        Assert.True(Camera.main.orthographicSize > 9);
    }

    [Fact]
    public void Ride_PushesTheCartAndCountsTheDistance()
    {
        // After 300 frames the cart is pushed at exactly 30 in x. The distance is the camera x
        // over 6, rounded, so a camera at x 120 reads "20m".
        Ride(300);
        Assert.Equal(30, Body.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(Mathf.RoundToInt(CameraX / 6) + "m", Get<Text>("Score").text);
        Assert.Equal("0", Get<Text>("Gold").text);
        Assert.Equal(Body.transform.position.x, Find("Marker").transform.position.x);
        Assert.Equal("face_angry", GameObject.FindGameObjectWithTag("Head").GetComponent<SpriteRenderer>().sprite.name);
        // The sixth AudioSource on Sounds, index 5, is expected to reach pitch 1.6, compared to
        // two decimal places.
        Assert.Equal(1.6f, GameObject.FindGameObjectWithTag("Sounds").GetComponents<AudioSource>()[5].pitch, 2);
        Assert.True(Find("Background").transform.position.x > 100);
    }

    [Fact]
    public void Spawn_RocksGoldAndBombsAheadOfTheCamera()
    {
        // No gold exists in the first 140 frames. After 160 more frames there are 5 to 14 coins,
        // every one at x 150 or beyond.
        Ride(140);
        Assert.Empty(GameObject.FindGameObjectsWithTag("gold"));
        Run("frames 160");
        GameObject[] gold = GameObject.FindGameObjectsWithTag("gold");
        Assert.InRange(gold.Length, 5, 14);
        Assert.All(gold, g => Assert.True(g.transform.position.x >= 150));
        Assert.Contains(GameObject.FindGameObjectsWithTag("bomb"), b => b.transform.position.x > CameraX);
        Assert.Contains(GameObject.FindGameObjectsWithTag("rock"), r => r.transform.position.x > CameraX);
        // Rocks and bombs are spawned ahead of the camera. Rocks more than 30 units behind the
        // camera are expected to be gone.
        Assert.All(GameObject.FindGameObjectsWithTag("rock"), r => Assert.True(r.transform.position.x >= CameraX - 30));
    }

    [Fact]
    public void CollectGold_AddsRunGoldAndPlaysThePick()
    {
        Ride(300);
        // The touch counts the coin and plays the pick sound at once, but the coin leaves the
        // gold-tagged objects only after one more frame.
        Run("touch golden Player");
        Assert.Equal(1, ScoreManager.gold);
        Assert.Contains("sound: gold", Out);
        int coins = GameObject.FindGameObjectsWithTag("gold").Length;
        Run("frames 1");
        Assert.Equal(coins - 1, GameObject.FindGameObjectsWithTag("gold").Length);
    }

    [Fact]
    public void EndRun_OnABombShowsTheEndWindow()
    {
        // A crash hides the cart, leaves exactly one object tagged exp and plays the explosion
        // sound.
        Ride(60);
        Crash();
        Assert.True(Shows("EndWindow"));
        Assert.False(Shows("InGame"));
        Assert.False(Body.GetComponent<SpriteRenderer>().enabled);
        Assert.Single(GameObject.FindGameObjectsWithTag("exp"));
        Assert.Contains("sound: explosion", Out);
    }

    [Fact]
    public void EndWindow_BanksGoldAndOffersTheGift()
    {
        // 5 saved gold plus 1 coin from the run banks to 6, both in prefs and on EndCash.
        PlayerPrefs.SetInt("cash", 5);
        Ride(300);
        Run("touch golden Player");
        Crash();
        Assert.Equal(6, PlayerPrefs.GetInt("cash"));
        Assert.Equal("6", Get<Text>("EndCash").text);
        Assert.True(Shows("Gift") && Shows("Retry"));
        Assert.False(Shows("Continue") || Shows("RateEnd") || Shows("NextGift"));
    }

    [Fact]
    public void Continue_ForFiftyGoldSetsTheCartBack()
    {
        // Continue costs 50 gold, taking 60 down to 10. The cart is set back 30 units in x, and
        // every rail is expected at y -1.
        PlayerPrefs.SetInt("cash", 60);
        Ride(660);
        Crash();
        float x = Body.transform.position.x;
        int score = ScoreManager.score;
        Run("click Continue");
        Assert.Equal(10, PlayerPrefs.GetInt("cash"));
        Assert.Equal(x - 30, Body.transform.position.x, 1);
        Assert.All(GameObject.FindGameObjectsWithTag("rail"), r => Assert.Equal(-1, r.transform.position.y));
        Assert.False(Shows("EndWindow"));
        // After 300 frames the cart has passed its crash point, rails are laid again and the score
        // has not dropped.
        Run("frames 300");
        Assert.True(Body.transform.position.x > x);
        Assert.True(Get<AddRail>("Managers").enabled);
        Assert.True(ScoreManager.score >= score);
    }

    [Fact]
    public void ContinueByVideo_UnityAdsPaysNoGold()
    {
        // noFill leaves Chartboost without a video, so the video comes from Unity Ads. The cart
        // continues, and the 0 cash stays at 0.
        ChartboostSDK.Chartboost.noFill = true;
        Ride(660);
        Crash();
        Run("click WatchVideo", "frames 300");
        Assert.Contains("Unity Ads: video shown", Out);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.False(Shows("EndWindow"));
        Assert.True(Body.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Retry_SavesResultsAndStartsANewRun()
    {
        // Retry saves the crash x as both best and last, posts the score to the leaderboard and
        // resets the score to 0. Rails return only after frames have run.
        Ride(120);
        Crash();
        float x = Body.transform.position.x;
        Run("click Retry");
        Assert.Equal(x, PlayerPrefs.GetFloat("best"));
        Assert.Equal(x, PlayerPrefs.GetFloat("last"));
        Assert.Contains("to YOUR_LEADERBOARD_ID", Out);
        Assert.Equal(0, ScoreManager.score);
        Assert.Empty(GameObject.FindGameObjectsWithTag("rail"));
        Assert.True(Shows("InGame") && !Shows("EndWindow"));
        Run("frames 100");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("rail"));
    }

    [Fact]
    public void Quit_SavesResultsAndReloadsTheMenu()
    {
        Ride(120);
        Crash();
        float x = Body.transform.position.x;
        int score = ScoreManager.score;
        // Quit saves the best, posts the score and reloads the menu. Exactly one Sounds object and
        // one Batch object are expected afterwards, so the reload adds no second copy of either.
        Run("click Quit", "frames 2");
        Assert.Equal(x, PlayerPrefs.GetFloat("best"));
        Assert.Contains($"Play Games: score {score} to YOUR_LEADERBOARD_ID", Out);
        Assert.True(Shows("Menu"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Sounds"));
        Assert.Single(Engine.scene, g => g.name == "Batch");
    }

    [Fact]
    public void Gift_AddsTheAwardAndSetsTheNextClock()
    {
        Ride(60);
        Crash();
        // The gift adds an award of 10 to 99 to the starting 0 cash. The saved clock, parsed as a
        // date, lies more than five minutes past the current UTC time.
        Run("click Gift", "frames 2");
        Assert.InRange(getGift.award, 10, 99);
        Assert.Equal(getGift.award, PlayerPrefs.GetInt("cash"));
        Assert.Equal(getGift.award + "", Get<Text>("Value").text);
        Assert.True(System.DateTime.Parse(PlayerPrefs.GetString("laikas")) > System.DateTime.UtcNow.AddMinutes(5));
        // After Collect both gift objects are hidden, and EndCash shows the award.
        Run("click Collect");
        Assert.False(Shows("GiftPanel") || Shows("Gift"));
        Assert.Equal(getGift.award + "", Get<Text>("EndCash").text);
    }

    [Fact]
    public void Chest_ForHundredGoldWinsACart()
    {
        // 150 gold is saved and the scene reloaded so that the menu reads it. The chest then costs
        // 100, leaving 50, and unlocks a cart from 1 to 7.
        PlayerPrefs.SetInt("cash", 150);
        Reload();
        Run("click ChestButton", "frames 2");
        int won = PlayerPrefs.GetInt("scart");
        Assert.InRange(won, 1, 7);
        Assert.Equal(1, PlayerPrefs.GetInt("cart" + won));
        Assert.Equal(50, PlayerPrefs.GetInt("cash"));
        // Play stays disabled while the chest shows its cart; OK re-enables it and shows the won
        // cart's sprite on the body.
        Assert.False(Get<Button>("Play").enabled);
        Assert.Contains("sound: new_cart", Out);
        Run("click OK");
        Assert.False(Shows("Chest"));
        Assert.True(Get<Button>("Play").enabled);
        Assert.Equal("cart" + won, Body.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void VideoForGold_UnityAdsAddsTwenty()
    {
        // With no fill and no gold the chest button shows the watch-ad sprite. One Unity Ads video
        // adds 20 gold and plays the gold_plus effect.
        ChartboostSDK.Chartboost.noFill = true;
        Reload();
        Assert.Equal("btn_watch_ad", Get<Image>("ChestButton").sprite.name);
        Run("click ChestButton", "frames 1");
        Assert.Equal(20, PlayerPrefs.GetInt("cash"));
        Assert.Equal("20", Get<Text>("Cash").text);
        Assert.Equal("gold_plus", Get<Animator>("GoldEffect").state);
        Assert.True(Get<Image>("ChestButton").enabled);
        Assert.Equal("btn_watch_ad", Get<Image>("ChestButton").sprite.name);
    }

    [Fact]
    public void Pause_StopsTimeAndResumeGoesOn()
    {
        Ride(60);
        // After 30 frames of pause the camera x is recorded. 30 more paused frames must leave it
        // unchanged, and after Resume it moves on.
        Run("click Pause", "frames 30");
        float x = CameraX;
        Assert.True(Shows("PausePanel"));
        Run("frames 30");
        Assert.Equal(x, CameraX);
        Run("click Resume", "frames 30");
        Assert.False(Shows("PausePanel"));
        Assert.True(CameraX > x);
    }

    [Fact]
    public void Mute_SilencesAndIsSaved()
    {
        // The number of "sound:" lines is counted after muting and must stay the same through a
        // whole run and crash.
        Run("frames 2", "click Mute");
        int sounds = Count("sound:");
        Ride(60);
        Crash();
        Assert.Equal(sounds, Count("sound:"));
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        Assert.Equal("btn_sound_off", Get<Image>("Mute").sprite.name);
        // Unmuting from the reloaded menu saves mute = 0, and the next run prints the engine sound
        // again.
        Run("click Quit", "frames 2", "click Mute", "click Play");
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
        Assert.Contains("sound: engine", Out);
    }

    [Fact]
    public void Settings_ShowsTheInAppPage()
    {
        // Settings plays the button sound and opens the in-app page, not the developer page.
        Run("frames 2", "click SettingsButton");
        Assert.Contains("sound: button", Out);
        Assert.True(Shows("InApps"));
        Assert.False(Shows("Developer"));
    }

    [Fact]
    public void Leaderboard_ShownWhenSignedInElseSignIn()
    {
        Run("frames 2", "click Leaderboard", "click Achievements");
        Assert.Contains("Play Games: leaderboards", Out);
        Assert.Contains("Play Games: achievements", Out);
        // Once signed out, Leaderboard signs in again instead of showing the board. This gives a
        // second "signed in" line, while the leaderboards line stays at one.
        PlayGameServices.signedIn = false;
        Run("click Leaderboard");
        Assert.Equal(2, Count("Play Games: signed in"));
        Assert.Equal(1, Count("Play Games: leaderboards"));
    }

    [Fact]
    public void InApp_BuyAndRestoreAnswerUnpaid()
    {
        // Both buy and restore are answered as unpaid, so the ads pref stays 0.
        Run("frames 2", "click SettingsButton", "click Buy_noads", "click Restore");
        Assert.Contains("billing: seltenix.se.noads not paid", Out);
        Assert.Contains("billing: no purchase", Out);
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
    }

    [Fact]
    public void BatchOffer_ShowsThePopUpAndGivesItsRewards()
    {
        Run("frames 2");
        Assert.Equal(1, Count("Batch: restore found no feature"));
        // A hand-built offer with a message, the NOADS feature and 100 GOLD is redeemed through
        // the Batch object on the scene.
        var offer = new Batch.Offer();
        offer.AdditionalParameters["reward_message"] = "Thanks!";
        offer.Features.Add(new Batch.Feature { Reference = "NOADS" });
        offer.Resources.Add(new Batch.Resource { Reference = "GOLD", Quantity = 100 });
        Get<Batch.BatchPlugin>("Batch").Unlock.RedeemAutomaticOffer(offer);
        Assert.Equal("Thanks!", Get<Text>("Message").text);
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        // The gold reaches Cash only once the pop-up is closed. After Reload the restore line is
        // still counted once, so the reload does not run the restore again.
        Run("click ClosePopUp");
        Assert.Equal("100", Get<Text>("Cash").text);
        Assert.False(Shows("PopUp"));
        Reload();
        Assert.Equal(1, Count("Batch: restore found no feature"));
    }

    [Fact]
    public void Share_TakesAScreenshotAndSharesTheDistance()
    {
        Ride(60);
        Crash();
        Run("click Share");
        // Share writes the screenshot into the prefs folder. It then prints the share text, the
        // file URI and the type, separated by " | ".
        string shot = Path.Combine(Application.persistentDataPath, "SurvivalExpress.png");
        Assert.True(File.Exists(shot));
        Assert.Contains($"share: I survived {ScoreManager.score}m!", Out);
        Assert.Contains("| file://" + shot + " | */*", Out);
    }

    [Fact]
    public void Rate_IsRememberedAndOpensTheStore()
    {
        // Rate saves rate = 1 and opens the store page.
        Run("frames 2", "click Rate");
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.Contains("open: market://details?id=com.example.game", Out);
    }

    [Fact]
    public void Links_OpenTheirPages()
    {
        // Each of the four link buttons prints exactly one "open:" line.
        Run("frames 2", "click Facebook", "click Twitter", "click Youtube", "click MoreGames");
        Assert.Equal(4, Count("open: "));
        Assert.Contains("open: market://search?q=pub:Example Studio", Out);
    }
}
