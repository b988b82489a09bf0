/*
 * Keeps a single instance alive across scene loads; when a scene is loaded again, any later copy
 * destroys its whole GameObject in Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	private static DontDestroy instance;

	public static DontDestroy Instance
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
