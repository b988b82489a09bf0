/*
 * Holds this object 8 units ahead of the Player on x each frame, keeping its own y and setting z
 * to 0; it stays put once the Player object is destroyed.
 */
using UnityEngine;

public class CameraFollow2 : MonoBehaviour 
{
	private GameObject player;

	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");

	}
	
	void Update () 
	{
		if ( player != null )
		{
			transform.position = new Vector3( player.transform.position.x + 8f , transform.position.y , 0 );
		}
	}
}
