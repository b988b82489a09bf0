/*
 * Counts up while enabled; after timeGap seconds it resets the timer to 0 and disables itself.
 */
using UnityEngine;

public class AdsTimer : MonoBehaviour {

    public float timer;
    public float timeGap = 30;

    void Start ()
    {
        timer = 0;
    }
    
    void Update () 
    {
        timer += Time.deltaTime;
        if (timer >= timeGap)
        {
            timer = 0;
            // Start runs only once, so a later re-enable counts from the 0 set above.
            GetComponent<AdsTimer>().enabled = false;
        }
    }
}
