/*
 * Pops the object open vertically. The y scale eases from 0 toward 1.2 by 30% a frame, and once
 * past 1.15 it settles back toward 1.
 */
using UnityEngine;

public class popOut : MonoBehaviour {
	private float y;
	private bool popOuter;
	private void Start () {
		y=0;
		transform.localScale=new Vector3(1,0,1);
	}

	private void Update () {
		if (!popOuter){
			y=Mathf.Lerp(y,1.2f,0.3f);
		}else{
			y=Mathf.Lerp(y,1f,0.3f);
		}
		if (y>1.15f){
			popOuter=true;
		}
		transform.localScale=new Vector3(1,y,1);
	}
}
