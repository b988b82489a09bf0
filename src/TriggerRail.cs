/*
 * Counts which parts of the player overlap this rail by adjusting counters on the player's slide
 * component. Each tag has its own flag, so repeated enters count once until the matching exit. An
 * exit undoes only a counted enter, which keeps the counters balanced. Head and Player both feed
 * kiek, while hitRear and hitFront feed kiekRear and kiekFront.
 */
using UnityEngine;

public class TriggerRail : MonoBehaviour {
    bool hit;
    bool hitRear;
    bool hitFront;
    bool hitHead;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Head" && !hitHead) 
        {
            // Sound 4 starts only if it is not already playing, so several rails touching the head
            // don't restart it.
            if (!GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[4].isPlaying)
            {
                  PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[4]);
            }
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek++;
            hitHead = true;
        }
        if (other.tag == "Player" && !hit)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek++;
            hit = true;
        }
        if (other.tag == "hitRear" && !hitRear)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekRear++;
            hitRear = true;
        }
        if (other.tag == "hitFront" && !hitFront)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekFront++;
            hitFront = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // The flag check means an exit with no counted enter never decrements a counter.
        if (other.tag == "Head" && hitHead)
        {
            hitHead = false;
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek--;
        }
        if (other.tag == "Player" && hit)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek--;
            hit = false;
        }
        if (other.tag == "hitRear" && hitRear)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekRear--;
            hitRear = false;
        }
        if (other.tag == "hitFront" && hitFront)
        {
            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiekFront--;
            hitFront = false;
        }
    }
}
