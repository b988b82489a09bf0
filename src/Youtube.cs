/*
 * Plays the click sound, logs the press and opens the studio's YouTube channel.
 */
using UnityEngine;

public class Youtube : MonoBehaviour {
	
	public void you () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Youtube pressed");
		Application.OpenURL ("https://www.youtube.com/user/examplestudio");
	}
}
