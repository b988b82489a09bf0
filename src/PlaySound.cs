/*
 * Static helpers that play a source only while the mute pref is 0 or less. PlayOnce layers a
 * one-shot of the source's clip, while PlayLoop starts the source itself.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	
	public static void PlayOnce (AudioSource audio) {
		
		
		if ( PlayerPrefs.GetInt("mute") <= 0 )
			
		{ 
			audio.PlayOneShot(audio.clip);
		}
		
		
		
	}
	
	
	public static void PlayLoop (AudioSource audio) {
		
		
		if ( PlayerPrefs.GetInt("mute") <= 0 )
			
		{ 
			audio.Play();
		}
		
		
		
		
		
	}
	
	
}
