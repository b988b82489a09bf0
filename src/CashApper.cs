/*
 * Shows the saved cash total in this object's Text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashApper : MonoBehaviour {
	
	void OnEnable()
	{
		GetComponent<Text>().text =  PlayerPrefs.GetInt ("cash") + string.Empty;
	}
}
