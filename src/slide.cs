/*
 * Watches sliding: while kiek is positive, a timer runs and ends the run after slideGameOverTime
 * seconds. It also sets the engine pitch from speed, fades the engine volume by kiekRear and
 * kiekFront, and drives the child particles from kiekRear.
 */
using UnityEngine;

public class slide : MonoBehaviour {
	public int kiek;
	public int kiekRear;
	public int kiekFront;
	public float counter;
	private Rigidbody2D rigid;
	private AddRail addRail;
	private AudioSource sound;
	public float slideGameOverTime=2;
	private void Start () {
		sound=GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource>()[5];
		kiek = 0;
		rigid=GetComponent<Rigidbody2D>();
		kiekRear=0;
		kiekFront=0;
		addRail=GameObject.FindGameObjectWithTag ("managers").transform.GetComponent<AddRail>();
	}

	private void LateUpdate(){
		if (kiek>0){//kad per ilgai nezaistu pradejus slysti
			counter+=Time.deltaTime;
		}else{
			counter=0;
		}
		// Example: with the default of 2, kiek staying above zero for just over 2 seconds calls
		// gameOver. Any frame with kiek at zero resets the timer.
		if (counter>slideGameOverTime){
			counter=0;
			kiek=0;
			addRail.gameOver();
		}
		// Pitch rises by 0.02 per unit of speed, so 10 units per second gives a pitch of 1.2.
		sound.pitch=1+rigid.velocity.magnitude*0.02f;
		if (transform.position.x>0){//backline
			if (kiekRear+kiekFront>0 && Time.timeScale>0){
				sound.volume=Mathf.Lerp(sound.volume,1,0.3f);
			}else{//kad kitu nesimaisytu vakus kai sustoja
				sound.volume=Mathf.Lerp (sound.volume,0,0.3f);
			}
		}
		if (kiekRear>0){
			if (transform.GetChild(0).transform.GetComponent<ParticleSystem>().isPlaying==false){
				transform.GetChild(0).transform.GetComponent<ParticleSystem>().Play();
			}
			transform.GetChild(0).transform.GetComponent<ParticleSystem>().emissionRate=30;
		}else{
			transform.GetChild(0).transform.GetComponent<ParticleSystem>().emissionRate=0;
		}
	}
}
