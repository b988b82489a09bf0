/*
 * Plays the click sound, logs the press and opens the studio's Twitter page.
 */
using UnityEngine;

public class Twitter : MonoBehaviour {
	
	public void tw () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Twitter pressed");
		Application.OpenURL ("https://www.twitter.com/ExampleStudio");
	}
}
