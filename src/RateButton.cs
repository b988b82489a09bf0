/*
 * Plays the click sound, logs a menu rate event, saves rate as 1 and opens the game's store page.
 * With rate set, EndWind stops offering the rate panel.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {
	
	public void rate () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Rate game menu");
		PlayerPrefs.SetInt ("rate" , 1);
		PlayerPrefs.Save ();
		Application.OpenURL ("market://details?id=com.example.game");
	}
}
