/*
 * Keeps this object at a fixed height of 8.45, following the Player-tagged object's x. Its child
 * sprites show only while that object is above 10.6 in y.
 */
using UnityEngine;

public class marker : MonoBehaviour
{
	private Transform body;
	private SpriteRenderer[] renderis;
	private void Start () {
		body = GameObject.FindGameObjectWithTag ("Player").transform;
		renderis = GetComponentsInChildren<SpriteRenderer>();
	}

	private void Update () {
		if (body!=null){
			transform.position = new Vector3(body.position.x,8.45f,0);

			if (body.position.y>10.6f){
				foreach (var t in renderis)
				{
					t.enabled=true;
				}
			}else{
				foreach (var t in renderis)
				{
					t.enabled=false;
				}
			}
		}
	}
}
