/*
 * Keeps its Animator paused from start; desGold destroys the parent object.
 */
using UnityEngine;

public class destroyGold : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    GetComponent<Animator>().speed =0;
	}
	
	public void desGold() {
		Destroy (transform.parent.gameObject);
	}
}
