/*
 * Holds static run state (score, gold, cont, chest cost) that other scripts read and write
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour {

    public static int score;
    public static int gold;
    public static bool cont;
    public List<GameObject> carts;
    public static int cost = 100;

    /// <summary>
    /// Statics outlive scene reloads, so Awake resets them every time this scene loads.
    /// </summary>
    void Awake ()
    {
        Restart();
    }

    void Restart()
    {
        cost = 100;
        cont = false;
        score = 0;
        gold = 0;
    }
}
