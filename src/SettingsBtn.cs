/*
 * Settings button handler that only plays the first click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsBtn : MonoBehaviour
{
    public void goSettings()
    {
        PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[0]);
    }
}
