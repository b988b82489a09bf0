using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : Game
{
    [Fact]
    public void Launch_ShowsTheMenuWithCartZeroUnlocked()
    {
        Run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("cart0"));
        Assert.NotEqual("", PlayerPrefs.GetString("laikas"));
        Assert.Equal("0", Get<Text>("Cash").text);
        Assert.Single(GameObject.FindGameObjectsWithTag("cart"));
        Assert.Contains("Flurry: session started", Out);
        Assert.Contains("Play Games: signed in", Out);
    }
}
