/*
 * Applies the inspector speed to the Animator once, at start.
 */
using UnityEngine;

public class animationSpeed : MonoBehaviour {

	public float speed;

	void Start () {

        GetComponent<Animator>().speed = speed;
	}

}
