/*
 * Fades a text to clear after a delay: cnt advances only once set above zero, and past fadeTime
 * each frame lerps the color fadeSpeed toward transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class counter : MonoBehaviour {

    public float fadeTime;
    public float fadeSpeed;
    public float cnt;
    Color32 to;
    Text text;

	void Start () {
        text = GetComponent<Text>();
        to = new Color32(255, 255, 255, 0);

    }
	
	void Update () {
        if(cnt>0 && cnt<fadeTime)
        {
            cnt = cnt + Time.deltaTime;
        }
        if (cnt > fadeTime)
        {
            text.color = Color32.Lerp(text.color, to, fadeSpeed);
        }
	}
}
