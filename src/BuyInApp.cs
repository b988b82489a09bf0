/*
 * Plays the first sound source, logs an analytics event, then starts a Google Play purchase of the
 * given product id.
 */
using UnityEngine;

public class BuyInApp : MonoBehaviour {

    public void buyInApp(string id)
    {
        PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[0]);
        FlurryAndroid.logEvent("In-app buy phase");
        GoogleIAB.purchaseProduct(id);
    }
}
