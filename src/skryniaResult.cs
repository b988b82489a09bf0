/*
 * Closes the result panel. It re-enables and whitens every main-menu button and makes play opaque.
 * It also sets the cart toggle to the saved cart index and spawns that cart's prefab at a fixed
 * menu position.
 */
using UnityEngine;
using UI=UnityEngine.UI;
public class skryniaResult : MonoBehaviour
{
	public GameObject play,mainMenu;
	public toggleCart tg;
	public void resultUpdate(){
		foreach ( var bt in mainMenu.transform.GetComponentsInChildren<UI.Button>()){
			bt.enabled=true;
			bt.transform.GetComponent<UI.Image>().color=new Color32(255,255,255,255);
		}
		tg.current=PlayerPrefs.GetInt("scart");
		Instantiate(GameObject.FindGameObjectWithTag ("managers").transform.GetComponent<ScoreManager>().carts[PlayerPrefs.GetInt("scart")], new Vector3(-6.56f,0.64f,0), Quaternion.identity);
		play.transform.GetComponent<UI.Image>().color=  new Color32(255,255,255,255);
		transform.parent.gameObject.SetActive(false);
	}
}
