/*
 * Plays the sound source at index i on the Sounds object.
 */
using UnityEngine;

public class grabSound : MonoBehaviour {

	public void playSound(int i) {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [i]);
	}
}
