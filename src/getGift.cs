/*
 * Grants a random gift, shows its value, logs it, and sets the saved laikas time forward by 0.6
 * minutes per point, then swaps the end window for the gift animation.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class getGift : MonoBehaviour {

    public GameObject endWindow, gift;
    public static int award;
    public Text gift_value;
	
	public void gGift() {

        FlurryAndroid.logEvent("Get gift");

        PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[0]);

        // Integer Random.Range excludes 100, so the award is 10 to 99.
        award = UnityEngine.Random.Range(10, 100);

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("Gift value", "" + award);
        FlurryAndroid.logEvent("Gift value", parameters);

        

        gift_value.text = "" + award;
        // Example: an award of 50 sets laikas 30 minutes after the current UTC time.
        PlayerPrefs.SetString("laikas", DateTime.UtcNow.AddMinutes(award * 0.6f).ToString());
        PlayerPrefs.Save();

        // Negative speed starting at normalized time 1 plays the end window animation backwards.
        endWindow.GetComponent<Animator>().speed = -1;
        endWindow.GetComponent<Animator>().Play("endwindow_animation", -1, 1);

        gift.transform.GetComponent<returnEnd> ().refr();
        gift.SetActive(true);
        gift.GetComponent<Animator>().Play("gift_animation", -1, 0.0f);

    }
}
