using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: a fresh PlayerPrefs folder, the stand-ins' switches reset, and scene 0 loaded anew.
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

    protected string Out => output.ToString();
    protected static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && !g.Equals(null));
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
}
