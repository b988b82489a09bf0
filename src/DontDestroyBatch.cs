/*
 * Holds one Batch host object across scene loads. The first instance is kept, and each duplicate
 * created by reloading a scene destroys itself in Awake.
 */
using UnityEngine;

public class DontDestroyBatch : MonoBehaviour {

	private static DontDestroyBatch instance;

	public static DontDestroyBatch Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		if( instance == null )
		{
			instance = this;
			DontDestroyOnLoad( gameObject );
		}
		else if( instance != this )
		{
			Destroy( gameObject );
			return;
		}
	}
}
