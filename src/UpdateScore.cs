/*
 * Writes the current metre score into its Text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScore : MonoBehaviour {

    void OnEnable()
    {
        GetComponent<Text>().text = ScoreManager.score + "m";
    }

}
