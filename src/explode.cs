/*
 * Ends the game once when a cart part enters the trigger; hit blocks repeat calls before
 * destruction.
 */
using UnityEngine;

public class explode : MonoBehaviour {

    bool hit;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(!hit)
        {
            if (other.transform.parent.tag == "cart")
            {
                hit = true;

                GameObject.FindGameObjectWithTag("managers").transform.GetComponent<AddRail>().gameOver();

                Destroy(gameObject);
            }
            
        }
    }
}
