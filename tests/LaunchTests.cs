using UnityEngine;
using Xunit;

public class LaunchTests : Game
{
    [Fact]
    public void LoadingBarFillsThenGameDataOpens()
    {
        Boot();
        Run("wait 1");
        float half = Host.Find("LoadingBar").transform.localScale.x;
        Assert.InRange(half, 0.1f, 0.99f);
        Assert.Equal("Loading", Scene);
        Run("wait 2");
        Assert.Equal("GameData", Scene);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PrivacyOnFirstLaunchThenNewPlayerGoesToBattle()
    {
        Boot();
        Run("wait 3");
        Assert.Contains("open url: https://privacy.example/privacy-policy/", Run("tap PrivacyPolicy"));
        Run("tap Accept", "wait 1.2");
        Assert.Equal("GamePlay", Scene);

        Boot();
        Run("wait 3");
        Assert.Null(Host.Find("Privacy"));
        Run("wait 1.2");
        Assert.Equal("GamePlay", Scene);
    }
}
