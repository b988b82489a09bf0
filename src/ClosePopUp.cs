/*
 * Closes the pop-up that holds this button. If saved cash differs from the number shown in the
 * cash-tagged Text, it first updates that text, refreshes the tagged button, replays the gold
 * animation and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClosePopUp : MonoBehaviour {
	
	
	public void closePopUp () {
		
		if (GameObject.FindGameObjectWithTag("cash").GetComponent<Text>() != null) {
			// int.Parse needs the cash label to hold only an integer, so nothing else should be
			// written into that Text.
			if ( (PlayerPrefs.GetInt ("cash") != int.Parse(GameObject.FindGameObjectWithTag("cash").GetComponent<Text>().text) ) ) {
				
				GameObject.FindGameObjectWithTag("cash").GetComponent<Text>().text = PlayerPrefs.GetInt ("cash") + string.Empty;
				
				GameObject.FindGameObjectWithTag("btn").GetComponent<ToggleSprite> ().updateButton ();
				GameObject.FindGameObjectWithTag ("AddGold").transform.GetComponent<Animator>().Play (
				"gold_plus", -1, 0f);
				
				PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [9]);
			}
		}
		
		// The parent is only hidden, not destroyed, so the same pop-up can be shown again.
		transform.parent.gameObject.SetActive(false);
	}
	
}
