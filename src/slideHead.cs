/*
 * Empty MonoBehaviour whose Start does nothing, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class slideHead : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
}
