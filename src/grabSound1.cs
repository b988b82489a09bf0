/*
 * Plays the Sounds source indexed by the shared winlose value, initially 7.
 */
using UnityEngine;

public class grabSound1 : MonoBehaviour {

	public void playSound() {
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [winlose]);
	}
    public static int winlose = 7;
}
