/*
 * Records each child's local position at Start, in child order, so retryGame can put the cart
 * parts back.
 */
using System.Collections.Generic;
using UnityEngine;

public class setipPos : MonoBehaviour {

	public List<Vector3> positions;
	private void Start () {
		for(int i = 0; i < transform.childCount; i++)  
		{
			positions.Add ( transform.GetChild (i).transform.localPosition);
		}
	}
}
