/*
 * Each LateUpdate, eases this object toward the main camera's x and y at z 1, moving it by the
 * fraction lerpSpeed.
 */
using UnityEngine;

public class CameraFollow1 : MonoBehaviour {
	
	public float lerpSpeed;
	
	void LateUpdate () 
	{
		transform.position = Vector3.Lerp(transform.position,new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y,1),lerpSpeed);
	}
}
