/*
 * Checks the launch flow from the loading scene: the loading bar, the privacy screen on a first
 * launch, a new player going straight into battle, and the start screen a returning player
 * reaches. It also covers saved values across quit and restart, the curtain into the menu, the
 * Escape quit confirmation and the intro's story. BootToStartScreen saves the flags of a player
 * who accepted and reached map 2, so Boot lands on GameStart.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests : Game
{
    /// <summary>A player who has accepted and reached map 2 opens the start screen.</summary>
    void BootToStartScreen()
    {
        PlayerPrefs.SetInt("AcceptGame", 1);
        PlayerPrefs.SetInt("MapCurrent", 2);
        Boot();
        Run("wait 4");
        Assert.Equal("GameStart", Scene);
    }

    [Fact]
    public void LoadingBarFillsThenGameDataOpens()
    {
        Boot();
        Run("wait 1");
        // One second in, the bar must be partly filled and the scene still Loading; by three
        // seconds GameData is open.
        Assert.InRange(Host.Find("LoadingBar").transform.localScale.x, 0.1f, 0.99f);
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
        // The second launch must skip Privacy after the earlier Accept.
        Assert.Null(Host.Find("Privacy"));
        Run("wait 1.2");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void SavedValuesSurviveQuitAndRestart()
    {
        BootToStartScreen();
        SavePrefs.SetValue("coins", 7);
        Run("quit");
        string file = Path.Combine(dataDir, "Prefs");
        // The key must not appear as plain text in the saved file, yet after restart both the
        // value and AcceptGame come back.
        Assert.DoesNotContain("coins", File.ReadAllText(file));
        Boot();
        Run("wait 4");
        Assert.Equal(7L, SavePrefs.GetValue<long>("coins"));
        Assert.Equal(1, SavePrefs.GetInt("AcceptGame"));
    }

    [Fact]
    public void StartGoesToMenuThroughTheCurtain()
    {
        BootToStartScreen();
        Run("tap Start", "wait 0.5");
        string heard = Run("wait 0.2");
        // Time is stopped partway through the transition; the change to GameMenu must still finish
        // and leave timeScale at 1.
        Time.timeScale = 0;
        heard += Run("wait 1.5");
        Assert.Contains("sound: LoadingClose", heard);
        Assert.Contains("music: LoadingMusic", heard);
        Assert.Equal("GameMenu", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Host.Find("Curtain"));
        Assert.False(ServiceManager.IsSignInService());
    }

    [Fact]
    public void EscapeAsksOnceThenQuits()
    {
        BootToStartScreen();
        // Two presses of Escape must open a single confirmation.
        Run("key Escape", "key Escape");
        Assert.Equal("DO YOU WANT TO QUIT GAME?", Find<TMPro.TextMeshPro>("BoardConfirm/Message").text);
        Run("tap No");
        Assert.Null(Host.Find("BoardConfirm"));
        Run("key Escape");
        Assert.Contains("quit", Run("tap Yes"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void IntroStepsOnEachTapUntilComplete()
    {
        Boot();
        Run("wait 3", "open Intro", "wait 0.6");
        var intro = Object.FindObjectOfType<Intro>();
        // Four taps step the story to a part with no text; the next tap changes the music.
        for (int step = 2; step <= 5; step++) Run("tap");
        Assert.Equal("", Find<TMPro.TextMeshPro>("Intro/Story").text);
        Assert.Contains("music: IntroMusic2", Run("tap"));
        Assert.Contains("sound: DarkSkull", Run("tap", "tap", "tap", "wait 1.2"));
        Assert.True(intro.complete);
        // Once the intro is complete, further taps play no sounds.
        Assert.DoesNotContain("sound:", Run("tap", "wait 1.2"));
    }
}
