/*
 * Starts a run on press. It starts the engine loop, the background scrolling, the face and the
 * camera followers, and the rail, rock and gold spawners. It makes the cart's bodies dynamic,
 * swaps the menu for the in-game view, and places the last and best markers at the x distances
 * saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class playBtn : MonoBehaviour {

	public GameObject background,menu,creator,ingame;
	public CameraFollow cameraFollow;
	public CameraFollow2 cameraFollow2;
	public Animator anim;
	public marker mk;
	public Transform cart_icons;
	public GameObject last,record;
    public void playGame(){
			PlaySound.PlayOnce(GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[0]); // button
			// Only a fully opaque button starts a run, so lowering the image's alpha is what
			// disables it.
			if (GetComponent<Image>().color.a>=1.0f){
				// Cancels the AdjustCamera calls queued by pradinisPoslinkis, so the camera is not
				// shifted again once play begins.
				Camera.main.transform.GetComponent<pradinisPoslinkis>().CancelInvoke ();
				PlaySound.PlayLoop (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5]); // engine
				FlurryAndroid.logEvent("Play pressed");
				Waterfall.skaitliukas++;
				foreach(OffsetChange a in background.GetComponentsInChildren<OffsetChange>()){
					a.enabled=true;
				}
				GameObject.FindGameObjectWithTag ("Head").transform.GetComponent<angryFace>().enabled=true;
				GameObject tagas = GameObject.FindGameObjectWithTag ("cart");
				for(int i = 0; i < tagas.transform.childCount; i++)  
				{
					if (tagas.transform.GetChild (i).transform.GetComponent<Rigidbody2D> ()) {
						tagas.transform.GetChild (i).transform.GetComponent<Rigidbody2D> ().isKinematic = false;
					}
				}
				cameraFollow.enabled=true;
				cameraFollow2.enabled=true;
				cart_icons.GetComponent<SpriteRenderer>().sprite=cart_icons.GetComponent<cartIcons>().cart_icons[PlayerPrefs.GetInt("scart")];
				mk.enabled=true;
				menu.SetActive (false);
				creator.SetActive (true);
				ingame.SetActive (true);
				Transform manager=GameObject.FindGameObjectWithTag("managers").transform;
				manager.GetComponent<AddRail>().enabled=true;
				manager.GetComponent<AddRock>().enabled=true;
				manager.GetComponent<AddGold>().enabled=true;
				anim.speed=2;
				// The last marker shows only for a positive last distance that differs from best,
				// since equal values would sit on the record marker. Example: last 80 and best 120
				// show both markers, while last 120 and best 120 show only the record.
				if (PlayerPrefs.GetFloat("last")<=0){
					last.SetActive(false);
				}else if (PlayerPrefs.GetFloat("last")!=PlayerPrefs.GetFloat("best")){
					last.SetActive(true);
				}else{
					last.SetActive(false);
				}
				if (PlayerPrefs.GetFloat("best")<=0){
					record.SetActive(false);
				}else{
					record.SetActive(true);
				}
				last.transform.position= new Vector3(PlayerPrefs.GetFloat("last"), 0, 0);
				record.transform.position= new Vector3(PlayerPrefs.GetFloat("best"), 0, 0);
			}
	}
}
