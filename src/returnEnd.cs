/*
 * Drives the end window. refr picks an orange or blue look, and returnAnim shows the saved cash
 * and plays EndWind's return animation. playAdd adds the gift award to the saved cash and plays
 * the gold effect and sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UI=UnityEngine.UI;

public class returnEnd : MonoBehaviour {
	public GameObject endWind;
	public List<Sprite> orange;
	public List<Sprite> blue;
	public UI.Text cash,cash1;
	public void refr(){
		// Range with ints excludes the upper bound, so rand is 1 or 2 with even odds.
		int rand=UnityEngine.Random.Range (1, 3);
		if (rand==1){
			transform.GetChild(0).transform.GetComponent<UI.Image>().sprite=orange[0];
			transform.GetChild(4).transform.GetComponent<UI.Image>().sprite=orange[1];
		}else{
			transform.GetChild(0).transform.GetComponent<UI.Image>().sprite=blue [0];
			transform.GetChild(4).transform.GetComponent<UI.Image>().sprite=blue [1];
		}
	}
	public void returnAnim(){
		cash.text=PlayerPrefs.GetInt("cash")+"";
		endWind.transform.GetComponent<EndWind>().returnAnim();

	}
	public void playAdd(){
		PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt("cash")+getGift.award);
		PlayerPrefs.Save ();
		cash1.text=PlayerPrefs.GetInt("cash")+"";
		GameObject.FindGameObjectWithTag ("AddGold").transform.GetComponent<Animator>().Play("gold_plus",-1,0);
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[9]); // gold plus
	}
}
