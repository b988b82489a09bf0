/*
 * Resumes play after the end window, paid with 50 saved coins or by a rewarded video. cont
 * restores the in-game UI, destroys every object carrying the level tags, pulls the cart back by
 * backAtstumas, rebuilds rail up to the creator and turns rock spawning back on. The cart layout
 * comes from setipPos.positions and the rebuild rewrites AddRail's position fields, so those
 * components must be on the cart and manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class continueGame : MonoBehaviour {

    public GameObject endW, inGame, creator, manager, rail;
    Transform cart;
    /// <summary>
    /// Distance in x the cart moves back on continue; it also sets how far back rail is rebuilt.
    /// </summary>
    public static float backAtstumas = 30;

    void OnEnable()
    {
        // Full alpha marks the button usable; cont reads the alpha back instead of checking cash
        // again.
        if(PlayerPrefs.GetInt("cash")>=50)
        {
            GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }else {
            GetComponent<Image>().color = new Color32(255, 255, 255, 50);
        }
    }

    public void cont(bool ad)
    {
        // A video continue skips both the alpha check and the charge.
        if (GetComponent<Image> ().color.a >= 1 || ad == true) {
            GameObject.FindGameObjectWithTag ("endW").transform.GetComponent<EndWind> ().retry = true;
            PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
            if (ad == false) {
                FlurryAndroid.logEvent ("Continue price");
                PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 50);
                PlayerPrefs.Save ();
            } // mokejom uz cont jei ne is video



            ScoreManager.gold = 0;

            cart = GameObject.FindGameObjectWithTag ("cart").transform;
            foreach (var sr in cart.GetComponentsInChildren<SpriteRenderer>()) {
                sr.enabled = true;
            }


            cart.GetComponentInChildren<Torque> ().resetForce ();
            manager.transform.GetComponent<ZoomOut> ().enabled = false;
            endW.SetActive (false);
            inGame.SetActive (true);

            // These searches run before the new rail is made below, so the rebuilt rail is not
            // destroyed.
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("exp"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("rail"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("rock"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("top"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("light"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("joint"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("gold"))
            {
                Destroy(g);
            }
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("bomb"))
            {
                Destroy(g);
            }

            var positionai = cart.GetComponent<setipPos> ().positions;

            // Parts are made kinematic so physics does not move them while placed. Child 0 anchors
            // the layout: it moves back by backAtstumas, taking y and z from positions[0].
            cart.GetChild (0).transform.GetComponent<Rigidbody2D>().isKinematic = true;
            cart.GetChild (0).transform.rotation = Quaternion.identity;
            cart.GetChild (0).transform.position = new Vector3 (cart.GetChild (0).transform.position.x - backAtstumas, positionai [0].y, positionai [0].z);

            for (int i = 1; i < cart.childCount; i++) {
                if (cart.GetChild (i).transform.GetComponent<Rigidbody2D>() != null) {
                    cart.GetChild (i).transform.GetComponent<Rigidbody2D>().isKinematic = true;
                }
                cart.GetChild (i).transform.rotation = Quaternion.identity;
                // Each other child keeps its saved x offset from child 0 and its saved y and z,
                // restoring the cart's shape.
                cart.GetChild (i).transform.position = new Vector3 (cart.GetChild (0).transform.position.x+positionai [i].x, positionai [i].y, positionai [i].z);
            }


            // The creator is placed 8 units ahead of the cart at y = -1, and rail is rebuilt up to
            // it.
            creator.transform.position = new Vector3(cart.GetChild (0).transform.position.x+8, -1, creator.transform.position.z);


            AddRail ar = manager.transform.GetComponent<AddRail> ();


            // Moves the rail start back by 10 steps plus one per 3.2 units of backAtstumas; with
            // 30 that is 10 + floor(9.375) = 19 steps, or 60.8 units when step is 3.2.
            ar.initPos.x = ar.initPos.x - ((10 + Mathf.FloorToInt(backAtstumas/3.2f)) * ar.step);
            ar.initPos.y = creator.transform.position.y;
            ar.newY = ar.pos = creator.transform.position;

            // Adds one rail piece per step until 3.2 units short of the creator; the x scale is 1
            // at a step of 3.2 and grows in proportion for larger steps.
            while (ar.initPos.x < creator.transform.position.x - 3.2f) {
                GameObject newObj = (GameObject)Instantiate(rail, new Vector3(ar.initPos.x, ar.newY.y, 0f), Quaternion.identity);
                newObj.transform.localScale = new Vector3(ar.step/3.2f,1f,1f);
                ar.initPos.x += ar.step;
            }
            ar.a = null;
            manager.transform.GetComponent<AddRock>().enabled=true;

            Camera.main.transform.GetComponent<CameraFollow> ().lerpTo = true;

            foreach (var sr in creator.transform.GetComponentsInChildren<SpriteRenderer>()) {
                sr.enabled = false;
            }
        }
    }

    /// <summary>
    /// Called when a rewarded video completes; passing true skips the cash check and charge.
    /// </summary>
    public void contAd()
    {
        FlurryAndroid.logEvent ("Continue Ad");
        cont (true);
    }
}
