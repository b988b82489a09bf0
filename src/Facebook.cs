/*
 * Plays the first click sound, logs the press and opens the studio's Facebook page.
 */
using UnityEngine;

public class Facebook : MonoBehaviour {
	public void fb () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Facebook pressed");
		Application.OpenURL ("http://facebook.studio.example");
	}
}
