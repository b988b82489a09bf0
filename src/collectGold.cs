/*
 * On touching a golden-tagged collider, plays a sound, disables that collider so it counts once,
 * starts its pickup animation and adds one gold.
 */
using UnityEngine;

public class collectGold : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.tag == "golden"){
            PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[2]);
            other.enabled = false;
			other.gameObject.transform.GetComponent<Animator>().speed=1;
			other.gameObject.transform.GetComponent<Animator>().Play("gold_pick",-1,0.0f);
			ScoreManager.gold++;
		}
	}
}
