/*
 * Each time the panel is enabled, it hides the developed panel and shows the in-app panel; the
 * price texts are only held.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsSetup : MonoBehaviour
{
    public GameObject inapps;
    public GameObject developed;
    public Text price1;
    public Text price2;
    public Text price3;
    public Text price4;

    void OnEnable()
    {
        developed.SetActive(false);
        inapps.SetActive(true);
    }
}
