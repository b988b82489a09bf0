/*
 * Ends the current run and starts a new one in place. It logs the distance, saves the best and
 * last x, moves the markers, unlocks achievements and posts the score, then clears spawned
 * objects, resets the cart, the slide state, the camera and the spawners. Score is read for
 * logging and achievements before it is zeroed, so that order must stay.
 */
using System.Collections.Generic;
using UnityEngine;

public class retryGame : MonoBehaviour {
	public GameObject endW,inGame,creator,manager,background,best,last;
	private Transform cart;
	public void retryG(){
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[0]); // button
		PlaySound.PlayLoop (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5]); // engine
		GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5].volume=100;
		Waterfall.skaitliukas++;
		FlurryAndroid.logEvent("Retry");
		Dictionary<string,string> parameters =new Dictionary<string,string>();
		parameters.Add("Distance",""+ScoreManager.score);
		FlurryAndroid.logEvent("Game over",parameters);
		background.transform.localScale=new Vector3(1,1,1);
		GameObject pas=GameObject.FindGameObjectWithTag("Player");
		// Best is updated before last is overwritten. Example: best 120 and a run ending at x 80
		// keep best at 120 and set last to 80.
		PlayerPrefs.SetFloat("best", Mathf.Max(PlayerPrefs.GetFloat("best"), pas.transform.position.x));
		PlayerPrefs.SetFloat("last", pas.transform.position.x);
		PlayerPrefs.Save();
		if (PlayerPrefs.GetFloat("last")<=0){
			last.SetActive(false);
		}else if (PlayerPrefs.GetFloat("last")!=PlayerPrefs.GetFloat("best")){
			last.SetActive(true);
		}else{
			last.SetActive(false);
		}
		best.SetActive(PlayerPrefs.GetFloat("best")>0);
		last.transform.position= new Vector3(PlayerPrefs.GetFloat("last"), 0, 0);
		best.transform.position= new Vector3(PlayerPrefs.GetFloat("best"), 0, 0);

		// The checks are independent rather than chained, so a score of 2500 unlocks the 2000,
		// 1000, 500, 300 and 100 achievements together.
		if (ScoreManager.score>=5000){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5000", true);
		}

		if (ScoreManager.score>=2000){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2000", true);
		}

		if (ScoreManager.score>=1000){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1000", true);
		}
		
		if (ScoreManager.score>=500){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_500", true);
		}

		if (ScoreManager.score>=300){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_300", true);
		}

		if (ScoreManager.score>=100){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_100", true);
		}

		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", ScoreManager.score, "");

		ScoreManager.score = 0;
		ScoreManager.gold=0;

		// Every spawned object with these tags is destroyed, so the new run starts on an empty
		// track.
		foreach (var t in GameObject.FindGameObjectsWithTag("exp")){
			Destroy(t);
		}
		
		foreach (var t in GameObject.FindGameObjectsWithTag("rail")){
			Destroy(t);
		}

		foreach (var t in GameObject.FindGameObjectsWithTag("rock")){
			Destroy(t);
		}

		foreach (var t in GameObject.FindGameObjectsWithTag("top")){
			Destroy(t);
		}
		foreach (var t in GameObject.FindGameObjectsWithTag("light")){
			Destroy(t);
		}

		foreach (var t in GameObject.FindGameObjectsWithTag("joint")){
			Destroy(t);
		}

		foreach (var t in GameObject.FindGameObjectsWithTag("gold")){
			Destroy(t);
		}

		foreach (var t in GameObject.FindGameObjectsWithTag("bomb")){
			Destroy(t);
		}
		cart = GameObject.FindGameObjectWithTag("cart").transform;
		foreach (var t in cart.GetComponentsInChildren<SpriteRenderer>())
		{
			t.enabled=true;
		}
		cart.GetComponentInChildren<Torque>().resetForce();
		manager.transform.GetComponent<ZoomOut>().enabled=false;
		manager.transform.GetComponent<AddRail>().toli=0;
		endW.SetActive (false);
		inGame.SetActive (true);
		// setipPos recorded these positions in child order, so entry i belongs to child i.
		// Reordering the cart's children would misplace its parts.
		List<Vector3> positions=cart.GetComponent<setipPos>().positions;
		//cart default pos
		for(int i = 0; i < cart.childCount; i++)  
		{
			// Each body is kinematic while its rotation and position are reset, then made dynamic
			// again.
			if (cart.GetChild(i).transform.GetComponent<Rigidbody2D>()){
				cart.GetChild(i).transform.GetComponent<Rigidbody2D> ().isKinematic = true;
			}
			cart.GetChild(i).transform.rotation=Quaternion.identity;
			cart.GetChild (i).transform.localPosition = new Vector3 (positions [i].x, positions [i].y, positions [i].z);
			if (cart.GetChild (i).transform.GetComponent<Rigidbody2D> ()) {
				cart.GetChild (i).transform.GetComponent<Rigidbody2D> ().isKinematic = false;
			}
		}
		//sustabdome vagones slydima
		GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<slide> ().kiekFront = 0;
		// Zeroing the slide counters keeps the old run's slide time from ending the new run.
		GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<slide> ().kiekRear = 0;
		GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<slide> ().kiek = 0;
		GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<slide> ().counter = 0;
		GameObject.FindGameObjectWithTag ("cart").transform.GetComponentInChildren<slideHead> ().enabled = true;
		GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<slide> ().enabled = true;

		//kameros, kamera2 pozicija
		Camera.main.orthographicSize=5;
		creator.transform.position=new Vector3(3.2f,-3.84f,creator.transform.position.z);
		//isvalau viska, nustatau nauja pozicija traukinio kurimui
		AddRail ar=manager.transform.GetComponent<AddRail>();
		ar.initPos = new Vector3(-0.39f,-3.84f,0);
		ar.spr.enabled = false;
		ar.pos = ar.newY = ar.initPos;
		ar.step = 3f;
		ar.a=null;
		ar.enabled=true;
		AddRock ad=manager.transform.GetComponent<AddRock>();
		// The spawner counters restart from their starting values: rocks from rockStep, gold at
		// 150 and obstacles at 60.
		ad.rockStepTemp=ad.rockStep;
		ad.enabled=true;
		Camera.main.transform.GetComponent<CameraFollow>().lerpTo=false;
		AddGold ag=manager.transform.GetComponent<AddGold>();
		ag.goldStepTemp=150;
		ag.enabled=true;
		AddObstacle ao=manager.transform.GetComponent<AddObstacle>();
		ao.obsStepTemp=60;
		ao.enabled=true;
		creator.transform.GetComponent<Animator>().speed=1;
	}
}
