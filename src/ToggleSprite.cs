/*
 * Drives the chest button. If saved cash covers ScoreManager.cost, it shows a buy sprite; if a
 * rewarded video is ready, an ad sprite; otherwise it hides. A press either buys a chest, which
 * disables the menu, plays effects and saves a random cart, or hands off to ShowRew.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class ToggleSprite : MonoBehaviour {

    public Sprite ads;
    public GameObject mainMenu;
    public Sprite buy;
    public GameObject skrynia;
    public Animator anim;
    public Animator anim1;
    public GameObject play;
    public GameObject main_sprite;
    public List<Sprite> carts;
    public Animator man;

    void OnEnable()
    {
        updateButton();
    }

    public void updateButton()
    {   
        GetComponent<Image>().enabled = true;
        if (PlayerPrefs.GetInt("cash") >= ScoreManager.cost)
        {
        GetComponent<Image>().sprite = buy;
        }
        else if (Advertisement.isReady("rewardedVideoZone") || ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.HomeScreen))
        {
            GetComponent<Image>().sprite = ads;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }
    }

    public void buyChest()
    {
        if (PlayerPrefs.GetInt("cash") >= ScoreManager.cost) {
            // While the chest is open, a second press spends nothing.
            if (!skrynia.activeSelf) 
            {
                foreach(Button b in mainMenu.transform.GetComponentsInChildren<Button>())
                {
						b.enabled = false;
						// Alpha 50 of 255 dims each disabled menu button.
						b.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
                }

                GameObject.FindGameObjectWithTag("AddGold").transform.GetComponent<Animator>().Play("gold_minus", -1, 0f);

                PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[9]);
                PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[1]);

                FlurryAndroid.logEvent ("Buy cart");
                play.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
                // Cash is deducted and saved before the cart is chosen, then Waterfall refreshes
                // its cash display.
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - ScoreManager.cost);
                PlayerPrefs.Save();
                GameObject.FindGameObjectWithTag("MP").transform.GetComponent<Waterfall>().updateCash();

                Destroy(GameObject.FindGameObjectWithTag("cart"));  
                skrynia.SetActive(true);
                man.SetTrigger("chest");

                anim.Play("skrynia", -1, 0f);
                anim1.Play("win", -1, 0f);
                // The integer Range excludes 8, so cartIndex is 1 to 7 and carts[0] is never
                // picked; carts needs at least 8 entries.
                int cartIndex = UnityEngine.Random.Range(1, 8);
                
                main_sprite.transform.GetComponent<SpriteRenderer>().sprite = carts[cartIndex];
                // GetInt gives 0 for an unowned cart, so a new cart is marked 1 with winlose 7,
                // and a repeat cart gets 10.
                if (PlayerPrefs.GetInt("cart" + cartIndex) <= 0)
                {
                    grabSound1.winlose = 7;
                    PlayerPrefs.SetInt("cart"+cartIndex, 1);
                }
                else 
                {
                    grabSound1.winlose = 10;
                }

                PlayerPrefs.SetInt("scart", cartIndex);
                PlayerPrefs.Save();
            }
        }
        else 
        {
            // Without enough cash, a press clears cont, asks ShowRew for a video and hides this
            // button.
            PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[0]);
            ScoreManager.cont = false;
            GetComponent<ShowRew>().showR();
            GetComponent<Image>().enabled = false;
        }    
    }
}
