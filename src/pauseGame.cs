/*
 * Toggles pause from one button. With time running, it mutes the engine sound, logs Pause and
 * stops time. Otherwise it restores engine volume, logs Resume, hides the parent panel and
 * restarts time.
 */
using UnityEngine;

public class pauseGame : MonoBehaviour
{
	public void pause(){
			PlaySound.PlayOnce(GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[0]); // button
			if (Time.timeScale > 0){
				GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5].volume=0; // engine
				FlurryAndroid.logEvent("Pause");
				Time.timeScale = 0;
			}else{
				GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5].volume=100; // engine
				FlurryAndroid.logEvent("Resume");
				transform.parent.gameObject.SetActive (false);
				Time.timeScale = 1;
			}
	}
}
