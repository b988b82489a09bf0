/*
 * Ends a run from the game-over window. It plays a click sound and logs the window close and the
 * distance to Flurry. It unlocks every distance achievement the score has reached and submits the
 * score to the leaderboard. Finally it saves the player's best and last x positions to PlayerPrefs
 * and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitGame : MonoBehaviour {

    public void quitGame()
    {
        PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[0]);
        FlurryAndroid.logEvent ("Close end window");

        var param = new System.Collections.Generic.Dictionary<string, string>();
        param.Add("Distance", "" + ScoreManager.score);
		FlurryAndroid.logEvent ("Game over", param);

        // The checks are separate ifs, not else-ifs, so a score of 2500 unlocks the 2000, 1000,
        // 500, 300 and 100 achievements in one call.
        if (ScoreManager.score >= 5000)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5000", true);
        }
        if (ScoreManager.score >= 2000)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2000", true);
        }
        if (ScoreManager.score >= 1000)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1000", true);
        }
        if (ScoreManager.score >= 500)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_500", true);
        }
        if (ScoreManager.score >= 300)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_300", true);
        }
        if (ScoreManager.score >= 100)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_100", true);
        }

        PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", ScoreManager.score, "");

        GameObject p = GameObject.FindGameObjectWithTag("Player");
        // best keeps the larger of the stored value and the raw player x, not the metre score;
        // GetFloat gives 0 when the key is unset.
        PlayerPrefs.SetFloat("best", Mathf.Max(PlayerPrefs.GetFloat("best"), p.transform.position.x));
        PlayerPrefs.SetFloat("last", p.transform.position.x);
        PlayerPrefs.Save();
        Application.LoadLevel(0);
    }
}
