/*
 * Shifts the main camera left by more the narrower the screen is than a 1.8 width-to-height ratio.
 * If the screen size has changed before play starts, it redoes the shift at the times queued by
 * AdjustStart.
 */
using UnityEngine;

public class pradinisPoslinkis : MonoBehaviour {
	private float lastScreenW,lastScreenH,paslinkti,ratio;
	public float paslinkimoKoef=4.7f;
	private void Start () {
		lastScreenW = Screen.width;
		lastScreenH = Screen.height;
		ratio=(float)Screen.width/Screen.height;
		// Example: a 4:3 screen gives a ratio of 1.333, so (1.8 - 1.333) * 4.7 ≈ 2.19 units left.
		// A ratio above 1.8 gives a negative shift, which moves the camera right.
		paslinkti=(1.8f-ratio)*paslinkimoKoef;
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - paslinkti, Camera.main.transform.position.y, Camera.main.transform.position.z);
	}
	public void AdjustStart(){
		Invoke("AdjustCamera",0.7f);
		Invoke ("AdjustCamera", 1.5f);
		Invoke("AdjustCamera",5);
	}
	private void AdjustCamera(){
		if (lastScreenW != Screen.width || lastScreenH != Screen.height){
			if (GameObject.FindGameObjectWithTag("managers").transform.GetComponent<AddRail>().enabled==false){
				// The old shift is added back first, so the new one replaces it instead of
				// stacking.
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + paslinkti, Camera.main.transform.position.y, Camera.main.transform.position.z);
				ratio=(float)Screen.width/Screen.height;
				paslinkti=(1.8f-ratio)*paslinkimoKoef;
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - paslinkti, Camera.main.transform.position.y, Camera.main.transform.position.z);
				lastScreenW = Screen.width;
				lastScreenH = Screen.height;
				// Once one adjustment is applied, the remaining queued calls are cancelled.
				CancelInvoke();
			}
		}
	}
}
