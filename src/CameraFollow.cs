/*
 * Keeps the main camera at a fixed horizontal spacing from the Player, and runs a catch-up phase
 * while lerpTo is set. During catch-up the camera eases toward its target and four background
 * layers scroll. Once the camera is within 0.7 units of its target, catch-up re-enables cart
 * physics, resets the slide counters, restarts the looping sound and rail spawning, shows the
 * creator sprites, and clears lerpTo so normal following resumes. The Player, cart and Sounds tags
 * must exist, and background must have at least four children.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	private Transform player;
	public float lerpSpeed = 0.05f;
	public bool lerpTo;
	
	public GameObject manager;
	public GameObject background;
	public GameObject creator;
	/// <summary>
	/// Renderers of the first four children of background, scrolled only during catch-up.
	/// </summary>
	Renderer b1, b2, b3, b4;
	
	/// <summary>
	/// Scroll speeds of the background layers during catch-up. The fourth layer reuses offsetKoef3.
	/// The speeds decay every frame and are set back to 0.3, 0.4 and 0.5 when catch-up ends.
	/// </summary>
	public float offsetKoef1 = 0.3f;
	public float offsetKoef2 = 0.4f;
	public float offsetKoef3 = 0.5f;
	
	public float kamerosOffset = 7f;
	
	/// <summary>
	/// Player-to-camera offset captured in Start, so the same spacing is kept on every frame.
	/// </summary>
	public Vector3 pos;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		pos = player.position - Camera.main.transform.position;
		
		b1 = background.transform.GetChild(0).GetComponent<Renderer>();
		b2 = background.transform.GetChild(1).GetComponent<Renderer>();
		b3 = background.transform.GetChild(2).GetComponent<Renderer>();
		b4 = background.transform.GetChild(3).GetComponent<Renderer>();
	}
	
	void Update () 
	{
		if ( player != null )
		{
			if ( !lerpTo )
			{
				// The target x moves ahead by kamerosOffset/5 for each unit of orthographic size
				// above 5. For example, size 10 with an offset of 7 gives 1.4 × 5, so the camera
				// sits 7 units further ahead.
				Camera.main.transform.position = new Vector3( player.position.x - pos.x + ( (kamerosOffset / 5f) * ( Camera.main.orthographicSize - 5f ) ) , Camera.main.transform.position.y , Camera.main.transform.position.z );
			}
			else
			{
				b1.material.mainTextureOffset = new Vector2(b1.material.mainTextureOffset.x - Time.deltaTime * offsetKoef1, 0);
				b2.material.mainTextureOffset = new Vector2(b2.material.mainTextureOffset.x - Time.deltaTime * offsetKoef2, 0);
				b3.material.mainTextureOffset = new Vector2(b3.material.mainTextureOffset.x - Time.deltaTime * offsetKoef3, 0);
				b4.material.mainTextureOffset = new Vector2(b4.material.mainTextureOffset.x - Time.deltaTime * offsetKoef3, 0);
				
				// Multiplying by 0.97 each frame slows the scroll as the camera closes in; after
				// 100 frames the speed is about 5% of where it started.
				offsetKoef1*=0.97f;
				offsetKoef2*=0.97f;
				offsetKoef3*=0.97f;
				
				// Lerping by a fixed fraction each frame makes the approach slow down as the gap
				// shrinks, and its speed depends on frame rate.
				Camera.main.transform.position = Vector3.Lerp( Camera.main.transform.position, new Vector3( player.position.x - pos.x + ( (kamerosOffset / 5f) * ( Camera.main.orthographicSize - 5f ) ) , Camera.main.transform.position.y , Camera.main.transform.position.z ) , lerpSpeed );
				
				// Catch-up ends at a 0.7-unit tolerance instead of an exact match, because a
				// fixed-fraction lerp only approaches its target.
				if ( Mathf.Abs( Camera.main.transform.position.x - (player.position.x - pos.x + ( (kamerosOffset / 5f) * ( Camera.main.orthographicSize - 5f ) ) ) ) < 0.7f)
				{
					offsetKoef1 = 0.3f;
					offsetKoef2 = 0.4f;
					offsetKoef3 = 0.5f;
					foreach ( Rigidbody2D rb in GameObject.FindGameObjectWithTag( "cart" ).transform.GetComponentsInChildren<Rigidbody2D>() )
					{
						rb.isKinematic = false;
					}
					PlaySound.PlayLoop (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [5]);
					GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek = 0;
					GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().counter = 0f;
					
					GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekFront = 0;
					GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekRear = 0;
					
					GameObject.FindGameObjectWithTag( "cart" ).transform.GetComponentInChildren<slideHead>().enabled = true;
					GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().enabled = true;
					lerpTo = false;
					manager.transform.GetComponent<AddRail>().enabled = true;
					creator.transform.GetComponent<Animator>().speed = 1f;
					foreach ( SpriteRenderer sr in creator.transform.GetComponentsInChildren<SpriteRenderer>() )
					{
						sr.enabled = true;
					}
				}
			}
		}
	}
}
