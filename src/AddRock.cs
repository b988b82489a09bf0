/*
 * Spawns rock obstacles ahead of the main camera in LateUpdate, one column of rockStep world units
 * at a time, and removes tagged rocks that fall behind. rockStepTemp holds the x of the last
 * spawned column. Each spawn moves it forward by rockStep and then runs the cleanup.
 */
using UnityEngine;

public class AddRock : MonoBehaviour {
	
	public GameObject rock;
	public float rockStep = 10f;
	/// <summary>
	/// X of the last spawned column. Start sets it to rockStep, and every spawn adds rockStep to
	/// it.
	/// </summary>
	public float rockStepTemp;
	public float tikimybe = 25f;
	public float maxScaleX = 2.5f;
	
	// Use this for initialization
	void Start () {
	
		rockStepTemp = rockStep;
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		// A column is considered once the camera is within 40 units of the last one. With tikimybe
		// 25, the roll Random.Range(0,100)+25 >= 100 passes only for rolls of 75 or more, about a
		// quarter of frames. A failed roll just waits for a later frame, because the distance test
		// stays true.
		if ( Camera.main.transform.position.x > (rockStepTemp - 40f) && ( Random.Range( 0f , 100f ) + tikimybe ) >= 100)
		{
			// The integer Random.Range leaves out its upper bound, so r is 1, 2 or 3: floor rock,
			// ceiling rock, or both.
			int r = Random.Range( 1 , 4 );
			
			if ( r == 1 )
			{
				GameObject clone = Instantiate ( rock , new Vector3 ( rockStepTemp + rockStep , Random.Range( -10.8f , -5.3f ) , 0 ) , Quaternion.identity ) as GameObject;
				
				// Uses the same quarter-chance roll as the spawn gate, so about one floor rock in
				// four also gets a taller y scale.
				if((Random.Range( 0f , 100f ) + tikimybe ) > 100)
				{
					clone.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , Random.Range( 1f , 1.4f ) , 1f);
				}
				else
				{
					clone.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , 1f , 1f);
				}
				
				
			}
			else if ( r == 2 )
			{
				GameObject clone = Instantiate ( rock , new Vector3 ( rockStepTemp + rockStep , Random.Range( 5.3f , 10.8f ) , 0 ) , Quaternion.identity ) as GameObject;
				
				if((Random.Range( 0f , 100f ) + tikimybe ) > 100)
				{
					// The negative y scale flips the ceiling rock upside down, so it hangs from
					// above.
					clone.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , Random.Range( -1.4f , -1f ) , 1f );
				}
				else
				{
					clone.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , -1f , 1f );
				}
				
				
			}
			else
			{
				GameObject clone = Instantiate ( rock , new Vector3 ( rockStepTemp + rockStep , Random.Range( -10.8f , -5.3f ) , 0 ) , Quaternion.identity ) as GameObject;
				clone.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , 1f , 1f);
				GameObject clone1 = Instantiate ( rock , new Vector3 ( rockStepTemp + rockStep , Random.Range( 5.3f , 10.8f ) , 0 ) , Quaternion.identity ) as GameObject;
				clone1.transform.localScale = new Vector3( Random.Range( 1f , maxScaleX ) , -1f , 1f );
				// Keeps at least 15 units of height between the pair. For example, a floor rock at
				// -6 and a ceiling rock at 7 are 13 apart, so the ceiling rock is moved to 9.
				if(clone1.transform.position.y - clone.transform.position.y < 15f)
				{
					clone1.transform.position = new Vector3 (rockStepTemp + rockStep , clone.transform.position.y + 15f , 0 );
				}
			}
			rockStepTemp += rockStep;
			destroyRocks();
		}
	}
		
	/// <summary>
	/// Destroys every object tagged rock that lies more than 20 units left of the camera.
	/// </summary>
	void destroyRocks()
	{
		foreach ( GameObject toDestroy in GameObject.FindGameObjectsWithTag( "rock" ) )
		{
			if ( toDestroy.transform.position.x < ( Camera.main.transform.position.x - 20 ) )
			{
				Destroy( toDestroy );
			}
			
		}
	}
}
