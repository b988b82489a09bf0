/*
 * Runs the leaderboard button: plays the first clip on the Sounds object, logs the press, then
 * shows leaderboards if signed in or starts sign-in otherwise.
 */
using UnityEngine;

public class LoadLeaderboard : MonoBehaviour {
	
	public void loadLeaderbaord () {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		FlurryAndroid.logEvent ("Leaderboard pressed");
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showLeaderboards ();
		}
		else {
			PlayGameServices.authenticate();
		}
	}
}
