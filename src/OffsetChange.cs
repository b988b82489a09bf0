/*
 * Scrolls this object's texture sideways at a speed set by the Player's x velocity times
 * velocityKoef. The offset returns to zero once it passes 1.
 */
using UnityEngine;

public class OffsetChange : MonoBehaviour {
	
	public Transform player;
	public float velocityKoef = 0.1f;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag( "Player" ).transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( player != null )
		{
			// For example, a velocity of 10 with a koef of 0.1 moves the offset by 1 per second,
			// one full texture width.
			GetComponent<Renderer>().material.mainTextureOffset=new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x+Time.deltaTime*player.GetComponent<Rigidbody2D>().velocity.x*velocityKoef,0);
			
			if (GetComponent<Renderer>().material.mainTextureOffset.x>1)
			{
				GetComponent<Renderer>().material.mainTextureOffset=Vector2.zero;
				
			}
		}
	}
}
