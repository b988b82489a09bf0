/*
 * Sets up ads, purchases, analytics and sign-in when the scene starts, and serves interstitial and
 * rewarded video ads. Start measures the screen to pick a phone or tablet interstitial unit,
 * registers static load and completion handlers, and caches rewarded videos. The static
 * showInterstitial depends on the static adsTimer captured in Start and on the intReady flag set
 * by the load handler. A completed Chartboost video resumes the game when ScoreManager.cont is set
 * and otherwise pays reward coins into the saved cash, as does a finished Unity Ads video from
 * showUnity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Waterfall : MonoBehaviour {

    /// <summary>
    /// Coins added to the saved cash for each rewarded video that pays out.
    /// </summary>
    public static int reward = 20;
    public static int skaitliukas = 1;
    public static bool applovinReady;
    public static bool applovinReward;
    public static string _interstitialAdUnit;
    /// <summary>
    /// Set when an interstitial loads and cleared when one is shown, so showInterstitial never
    /// shows an unloaded ad.
    /// </summary>
    public static bool intReady;
    public static bool inapps;
    public static List<GoogleSkuInfo> skus;

    /// <summary>
    /// Static so the static showInterstitial can reach it; it is null until Start runs, and while
    /// it is enabled no interstitial is shown.
    /// </summary>
    static AdsTimer adsTimer;
    
    float Density;
    int HeightPixels;
    int WidthPixels;
    /// <summary>
    /// Shorter screen side in density-independent units; Start picks the phone unit below 768 and
    /// the tablet unit otherwise.
    /// </summary>
    float whichAd;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    public void updateCash()
    {
        if (GameObject.FindGameObjectWithTag("cash").GetComponent<Text>() != null) {
            GameObject.FindGameObjectWithTag("cash").GetComponent<Text> ().text = PlayerPrefs.GetInt ("cash") + "";
            GameObject.FindGameObjectWithTag("btn").GetComponent<ToggleSprite>().updateButton();
        }
    }

    void DisplayMetricsAndroid()
    {
        if (Application.platform != RuntimePlatform.Android) {
            // Off Android, pixels are scaled to a 163 dpi baseline, and a reported dpi below 163
            // or none counts as 163. Example: a 1080 px short side at 326 dpi gives 1080 / 2 =
            // 540, the phone unit.
            whichAd = Mathf.Min(Screen.height,Screen.width)/(Mathf.Max(163, Screen.dpi)/163);
            return;
        }

        using (AndroidJavaClass unityActivityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaClass DisplayMetricsClass = new AndroidJavaClass("android.util.DisplayMetrics"))
        using (AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics"))
        using (AndroidJavaObject activity = unityActivityClass.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager"))
        using (AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay"))
        {
            display.Call("getRealMetrics", displayMetrics);
            Density = displayMetrics.Get<float>("density");
            HeightPixels = displayMetrics.Get<int>("heightPixels");
            WidthPixels = displayMetrics.Get<int>("widthPixels");
            // Density is floored at 0.5 so the divisor stays positive. Example: 1536 px at density
            // 2.0 gives 768, which selects the tablet unit.
            whichAd = Mathf.Min(HeightPixels,WidthPixels)/Mathf.Max(0.5f, Density);
        }
    }

    void OnEnable()
    {
        updateCash ();
    }

    void Start()
    {
        DisplayMetricsAndroid ();

        adsTimer = GetComponent<AdsTimer> ();

        intReady = false;
        // Removing each static handler before adding it keeps a single subscription if Start runs
        // again, because these events are static.
        MoPub.onInterstitialLoadedEvent -= interstitialLoaded;
        MoPub.onInterstitialLoadedEvent += interstitialLoaded;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo -= rewardedVideoCompleted;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += rewardedVideoCompleted;
       
        Camera.main.transform.GetComponent<pradinisPoslinkis> ().AdjustStart ();

        PlayGameServices.authenticate();

        if (PlayerPrefs.GetInt("mute") == 1)
        {
            foreach (var sound in GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>())
            {
                sound.enabled = false;
            }
        }
        string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(base64EncodedPublicKey);

        // Caches videos at both locations that showUnity and continueAd check with
        // hasRewardedVideo.
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.GameOver);

        if (whichAd < 768) {
            _interstitialAdUnit = "YOUR_MOPUB_PHONE_AD_UNIT_ID";
        } else {
            _interstitialAdUnit = "YOUR_MOPUB_TABLET_AD_UNIT_ID";
        }
        
        // Interstitials are requested only while the saved ads value is zero or less;
        // showInterstitial applies the same gate.
        if (PlayerPrefs.GetInt ("ads") <= 0) {
            MoPub.requestInterstitialAd (_interstitialAdUnit, "");
        }

        // Writes the current UTC time only when no value is stored yet; getGift moves this value
        // forward.
        if (PlayerPrefs.GetString ("laikas") == "") {
            PlayerPrefs.SetString("laikas", DateTime.UtcNow.ToString());
            PlayerPrefs.Save();
        }

        if (Advertisement.isSupported) {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        }

        skaitliukas = 1;
        FlurryAndroid.setContinueSessionMillis(5000);
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);

    }

    static void interstitialLoaded(string adUnit)
    {
        intReady = true;
    }

    static void rewardedVideoCompleted(ChartboostSDK.CBLocation location)
    {
        // continueAd.watch sets ScoreManager.cont before showing a video, so a completion here
        // resumes play instead of paying coins.
        if (ScoreManager.cont) {
            GameObject.FindGameObjectWithTag ("cont").transform.GetComponent<continueGame> ().contAd ();
        } else {
            PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + Waterfall.reward);
            PlayerPrefs.Save ();
            // The handler is static, so the Waterfall instance is found by tag to refresh the cash
            // label.
            GameObject.FindGameObjectWithTag ("MP").GetComponent<Waterfall> ().updateCash ();
            GameObject.FindGameObjectWithTag("AddGold").transform.GetComponent<Animator> ().Play ("gold_plus", -1, 0.0f);
            PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [9]);
        }
    }

    public static void showInterstitial()
    {
        // Does nothing while the cooldown timer runs or the ads value turns interstitials off.
        if (!adsTimer.enabled && PlayerPrefs.GetInt ("ads") <= 0) {
            if (intReady == true) {
                intReady = false;
                skaitliukas = 1;
                // Restarts the cooldown from zero, then requests the next ad right after showing
                // so one can load before the next call.
                adsTimer.timer = 0;
                adsTimer.enabled = true;
                MoPub.showInterstitialAd (_interstitialAdUnit);
                MoPub.requestInterstitialAd (_interstitialAdUnit, "");
            } else {
                // With nothing loaded, only a request is made; a later call shows the ad once the
                // load event sets intReady.
                MoPub.requestInterstitialAd (_interstitialAdUnit, "");
            }
        }
    }

    public void showUnity()
    {
        // Integer Random.Range excludes its upper bound, so tip is 1 or 2 with equal odds and
        // decides which network is tried first, the other being the fallback; if neither is ready
        // nothing is shown.
        int tip = UnityEngine.Random.Range (1, 3);
        if (tip == 1) {
            if (Advertisement.isReady ("rewardedVideoZone")) {
                Advertisement.Show ("rewardedVideoZone", new ShowOptions {
                    pause = true,
                    resultCallback = result => {
                        // Only a fully watched Unity Ads video pays here; the Chartboost branch
                        // pays through rewardedVideoCompleted.
                        if (result.ToString () == "Finished") {
                            PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + Waterfall.reward);
                            PlayerPrefs.Save ();
                            updateCash ();
                            GameObject.FindGameObjectWithTag("AddGold").transform.GetComponent<Animator> ().Play ("gold_plus", -1, 0.0f);
                            PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [9]);
                        }
                    }
                });
            } else if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.HomeScreen)) {
                ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.HomeScreen);
            }
        } else {
            if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.HomeScreen)) {
                ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.HomeScreen);
            } else if (Advertisement.isReady ("rewardedVideoZone")) {
                Advertisement.Show ("rewardedVideoZone", new ShowOptions {
                    pause = true,
                    resultCallback = result => {
                        if (result.ToString () == "Finished") {
                            PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + Waterfall.reward);
                            PlayerPrefs.Save ();
                            updateCash ();
                            GameObject.FindGameObjectWithTag("AddGold").transform.GetComponent<Animator> ().Play ("gold_plus", -1, 0.0f);
                            PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [9]);
                        }
                    }
                });
            }
        }


    }
}
