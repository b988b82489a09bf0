/*
 * Toggles game sound and shows the matching icon. The mute pref is the shared flag that PlaySound
 * checks before every play. Toggling also enables or disables every AudioSource on the Sounds
 * object. The icon is refreshed on enable and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mute : MonoBehaviour {
	
	public Sprite mute;
	public Sprite not;
	
	void OnEnable () {
		updateSprite();
	}
	
	public void toggleMute () {
		// The click plays before the state changes. It is heard when muting, but not when
		// unmuting, because the pref is still 1 at that point.
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		if (PlayerPrefs.GetInt ("mute") == 0) {
			
			foreach (AudioSource audio in GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource> () ) {
				// Disabling the sources also stops any looping clip that is already playing.
				audio.enabled = false;
			}
			
			FlurryAndroid.logEvent ("Sound OFF");
			PlayerPrefs.SetInt ("mute", 1);
			PlayerPrefs.Save ();
			updateSprite();
		}
		else {
			
			foreach (AudioSource audio in GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource> () ) {
				audio.enabled = true;
			}
			FlurryAndroid.logEvent ("Sound ON");
			PlayerPrefs.SetInt ("mute", 0);
			PlayerPrefs.Save ();
			updateSprite();
		}
	}
	
	/// <summary>
	/// Any nonzero mute value shows the mute sprite, which matches the check in toggleMute.
	/// </summary>
	void updateSprite () {
		if (PlayerPrefs.GetInt ("mute") == 0) {
			GetComponent<Image>().sprite = not;
		} else {
			GetComponent<Image>().sprite = mute;
		}
	}
}
