/*
 * Tracks trigger contact with Head, hitFront and hitRear colliders. A head hit plays a sound once
 * per contact. Front and rear contacts raise the Player slide component's kiekFront and kiekRear
 * counters on enter and lower them on exit, so each counter holds how many of these objects touch
 * that part.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class HitSound : MonoBehaviour {
	
	/// <summary>
	/// Per-instance flags, so repeated enter events without an exit neither replay the sound nor
	/// count twice.
	/// </summary>
	bool hitHead;
	bool hitRear;
	bool hitFront;
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if ( other.tag == "Head" && hitHead == false )
		{
			PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [4]);
			hitHead = true;
		}
		
		if ( other.tag == "hitFront" && hitFront == false )
		{
			GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekFront++;
			hitFront = true;
		}
		
		if ( other.tag == "hitRear" && hitRear == false )
		{
			GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekRear++;
			hitRear = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		
		if ( other.tag == "Head" && hitHead == true )
		{
			hitHead = false;
		}
		
		if ( other.tag == "hitRear" && hitRear == true )
		{
			// The counter goes down only if this instance raised it, so the shared counter gets
			// back exactly what was added.
			GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekRear--;
			hitRear = false;
		}
		
		if ( other.tag == "hitFront" && hitFront == true )
		{
			GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekFront--;
			hitFront = false;
		}
		
		
		
	}
	
	
}
