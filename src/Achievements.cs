/*
 * Runs the achievements button: plays the first clip on the Sounds object, logs the press, then
 * shows achievements if signed in or starts sign-in otherwise.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {
	
	public void loadAchievements () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Achievements pressed");
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showAchievements ();
		}
		else {
			PlayGameServices.authenticate();
		}
	}
}
