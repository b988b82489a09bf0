using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: a fresh PlayerPrefs folder, the stand-ins' switches reset, and scene 0 loaded anew and
// driven by the example's commands.
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        foreach (GameObject g in Engine.scene.ToArray()) UnityEngine.Object.Destroy(g);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "cart-tests", Guid.NewGuid().ToString());
        Application.platform = RuntimePlatform.Android;
        Time.timeScale = 1;
        UnityEngine.Advertisements.Advertisement.isSupported = true;
        ChartboostSDK.Chartboost.noFill = false;
        Console.SetOut(output);
        GameScene.Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (string c in commands) GameScene.Run(c);
    }

    // Starts a run and rides it for the frames given; Crash ends it on a bomb.
    protected void Ride(int frames) => Run("frames 2", "click Play", "frames " + frames);
    protected void Crash() => Run("touch bomb Player", "frames 1");
    // Back to the menu with the scene loaded anew, as Quit does, once the services have started.
    protected void Reload()
    {
        Run("frames 2");
        SceneManager.LoadScene(0);
        Run("frames 2");
    }

    protected string Out => output.ToString();
    protected int Count(string text) => Regex.Matches(Out, Regex.Escape(text)).Count;
    protected static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && (bool)g);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Shows(string name) => Find(name).activeInHierarchy;
    protected static GameObject Body => GameObject.FindGameObjectWithTag("Player");
    protected static float CameraX => Camera.main.transform.position.x;
}
