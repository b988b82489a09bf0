/*
 * Shows a rewarded video to continue play from the end window. OnEnable dims the button when
 * neither Unity Ads nor Chartboost has a video ready, and watch acts only on an undimmed button.
 * watch sets ScoreManager.cont before showing, so the Chartboost completion handler in Waterfall
 * resumes the game, while the Unity Ads callback calls continueGame.contAd itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class continueAd : MonoBehaviour {

    void OnEnable()
    {
        // Readiness is checked only when the button appears, so watch tests each network again.
        if(Advertisement.isReady("rewardedVideoZone") || ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameOver))
        {
            GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }else {
            // Alpha 50 of 255 is about 0.2, below the 1.0 that watch requires, so a dimmed button
            // ignores taps.
            GetComponent<Image>().color = new Color32(255, 255, 255, 50);
        }
    }

    public void watch() {
        if (GetComponent<Image> ().color.a >= 1) {
            ScoreManager.cont = true;

            // tip is 1 or 2 with equal odds and picks which network is tried first; if neither is
            // ready by now nothing plays and cont stays set.
            int tip = UnityEngine.Random.Range (1, 3);
            if (tip == 1) {
                if (Advertisement.isReady ("rewardedVideoZone")) {
                    Advertisement.Show ("rewardedVideoZone", new ShowOptions {
                        pause = true,
                        resultCallback = result => {
                            if (result.ToString () == "Finished") {
                                GameObject.FindGameObjectWithTag ("cont").transform.GetComponent<continueGame> ().contAd ();
                            }
                        }
                    });
                } else if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.GameOver)) {
                    ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.GameOver);
                }
            }
            else {
                if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.GameOver)) {
                    ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.GameOver);
                } else if (Advertisement.isReady ("rewardedVideoZone")) {
                    Advertisement.Show ("rewardedVideoZone", new ShowOptions {
                        pause = true,
                        resultCallback = result => {
                            if (result.ToString () == "Finished") {
                                GameObject.FindGameObjectWithTag ("cont").transform.GetComponent<continueGame> ().contAd ();
                            }
                        }
                    });
                }
            }

        }
    }
}
