/*
 * Runs the cart-selection carousel over eight carts. On start it makes sure cart 0 is unlocked,
 * spawns the saved cart prefab from ScoreManager's carts array at a fixed point, and tints the
 * scene. toggleC steps the index forward or back with wraparound, replaces the spawned cart,
 * updates the counter text, logs the choice to Flurry and saves it under "scart". playable reads
 * the unlock flag for the saved index, not the current field, so the index must be saved before it
 * is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class toggleCart : MonoBehaviour {
    public int current;
    public GameObject play, cnt, skrynia;
    private GameObject a;

    // Use this for initialization
    void Start () {
        // A missing key reads as 0, so on a fresh install the flag is set to 1 and cart 0 is
        // always playable.
        if (PlayerPrefs.GetInt("cart0") <= 0)
        {
            PlayerPrefs.SetInt("cart0", 1);
            PlayerPrefs.Save();
        }
        // A missing "scart" key reads as 0, so the first launch selects cart 0.
        current = PlayerPrefs.GetInt("scart");
        Instantiate(GameObject.FindGameObjectWithTag("managers").transform.GetComponent<ScoreManager>().carts[current],new Vector3(-6.56f, 0.64f, 0),Quaternion.identity);
        playable();
    }
	
    void playable()
    {
        // Builds the unlock key from the saved index, so scart 3 reads "cart3"; a value of 0 or a
        // missing key counts as locked.
        if (PlayerPrefs.GetInt("cart" + PlayerPrefs.GetInt("scart")) <= 0)
        {
            foreach (GameObject cart in GameObject.FindGameObjectsWithTag("cart"))
            {
                foreach (SpriteRenderer c in cart.transform.GetComponentsInChildren<SpriteRenderer>())
                {
                    // Locked carts are drawn as opaque black silhouettes.
                    c.color = new Color32(0, 0, 0, 255);
                }
            }
            // Alpha 50 of 255 dims the play button to mark the cart as unplayable.
            play.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
        }
        else
        {
            foreach (GameObject cart in GameObject.FindGameObjectsWithTag("cart"))
            {
                foreach (SpriteRenderer c in cart.transform.GetComponentsInChildren<SpriteRenderer>())
                {
                    c.color = new Color32(255, 255, 255, 255);
                }
            }
            play.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Re-runs playable after the current frame has finished rendering.
    /// </summary>
    IEnumerator wait(){
        yield return new WaitForEndOfFrame ();
        playable ();
    }


    public void toggleC(string kr){
        // Taps are ignored entirely while skrynia is active.
        if (!skrynia.activeSelf) {
            PlaySound.PlayOnce (GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource> () [0]);
            if (kr == "forward") {
				// Removes the first object tagged "cart", which the code treats as the one spawned
				// earlier.
				Destroy(GameObject.FindGameObjectWithTag("cart"));
                current++;
                // Wraps past the last cart, so index 7 goes to 8 and then back to 0.
                if (current >= 8)
                {
                    current = 0;
                }
                cnt.transform.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                // Shows a 1-based position, so index 2 reads "3/8".
                cnt.transform.GetComponent<Text>().text = (current + 1) + "/8";
                cnt.transform.GetComponent<counter>().cnt = 0.01f;
                Instantiate(GameObject.FindGameObjectWithTag("managers").transform.GetComponent<ScoreManager>().carts[current], new Vector3(-6.56f, 0.64f, 0), Quaternion.identity);
            } else {
                Destroy(GameObject.FindGameObjectWithTag("cart"));
                current--;
                if (current < 0)
                {
                    // Wraps below the first cart, so index 0 goes to -1 and then to 7.
                    current = 7;
                }
                cnt.transform.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                cnt.transform.GetComponent<Text>().text = (current + 1) + "/8";
                cnt.transform.GetComponent<counter>().cnt = 0.01f;
                Instantiate(GameObject.FindGameObjectWithTag("managers").transform.GetComponent<ScoreManager>().carts[current], new Vector3(-6.56f, 0.64f, 0), Quaternion.identity);
            }
            FlurryAndroid.logEvent("Cart select: " + (current + 1));
            // Saved before playable runs, because playable reads "scart" from PlayerPrefs to pick
            // the unlock flag.
            PlayerPrefs.SetInt("scart", current);
            PlayerPrefs.Save();
            playable();
        }
    }
}
