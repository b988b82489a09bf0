/*
 * Shows a tutorial overlay at full opacity and counts seconds only while both it and creator are
 * active. After kiekSekundziu seconds it fades every child Image toward transparent and then
 * deactivates the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {
    public GameObject creator;
    bool lerp;
    public float fadeSpeed = 0.3f;
    float counter;
    Image[] img;
    public float kiekSekundziu = 5;

	// Use this for initialization
	void Start () {
        img = GetComponentsInChildren<Image>();
        foreach (Image i in img)
        {
            i.color = new Color32(255, 255, 255, 255);
        }
        counter = 0;
    }

    void LateUpdate()
    {
        if (counter > kiekSekundziu)
        {
            lerp = true;
        }
        if (gameObject.activeSelf && creator.activeSelf)
        {
            counter += Time.deltaTime;
        }
        if (lerp)
        {
            foreach (Image i in img)
            {
                // At the default fadeSpeed each frame moves alpha 30% of the way to 0, truncated
                // to bytes: 255, 178, 124, 86 and so on.
                i.color = Color32.Lerp(i.color, new Color32(255, 255, 255, 0), fadeSpeed);
                // Stops at the first image whose alpha drops below 0.01 and resets the counter
                // before hiding the overlay.
                if (i.color.a < 0.01)
                {
                    counter = 0;
                    this.gameObject.SetActive(false);
                    break;
                }
            }
        }
    }
}
