using UnityEngine;
using UnityEngine.UI;

public class goldCounter : MonoBehaviour {

    Text gold_txt;

	// Use this for initialization
	void Start () {
        gold_txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        gold_txt.text = PlayerPrefs.GetInt("cash") + ScoreManager.gold + "";
	}
}
