/*
 * Plays a Unity rewarded video when either ad network has one ready and the button shows the
 * watch-ad sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShowRew : MonoBehaviour {
    public Waterfall waterfall;

    public void showR()
    {
        if (Advertisement.isReady("rewardedVideoZone") || ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.HomeScreen))
        {
            // The sprite check means a press while the buy sprite is showing never plays an ad.
            if (GetComponent<Image>().sprite.name == "btn_watch_ad")
            {
				FlurryAndroid.logEvent ("Reward video");
                waterfall.showUnity();
            }
        }
    }
}
