/*
 * Every frame, derives the distance score from camera x and shows it with an "m" suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour {
    private Text score_txt;

    void Start ()
    {
        score_txt = GetComponent<Text>();
	}

    void Update ()
    {
        // Max stops the score from dropping when the camera moves back; a camera x of 60 gives 10.
        ScoreManager.score = Mathf.Max(ScoreManager.score, Mathf.RoundToInt(Camera.main.transform.position.x / 6));
        score_txt.text = ScoreManager.score + "m";
    }
}
