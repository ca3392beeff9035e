/*
 * Drives the game through Game's Boot and Run command scripts and checks the printed output, scene
 * objects and static state. It covers a debug panel that is shown with GAME_COMPANY set to Test
 * and not without it, an FPS readout, a file browser over the data path, and the logging of push
 * tokens and messages. Process-wide settings that a test changes, such as the environment variable
 * and the log handler, are put back before that test ends.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

public class DebugTests : Game
{
    [Fact]
    public void LogButtonLogsTestEventAndGameDebugOnlyInTestBuildListsLogOnceAndEditsMoney()
    {
        Boot();
        // Without GAME_COMPANY, the panel's Show button must not be offered once loading is done.
        Assert.DoesNotContain("gui button: Show", Run("wait 3", "show"));
        System.Environment.SetEnvironmentVariable("GAME_COMPANY", "Test");
        Boot();
        Assert.Contains("analytics: TestEvent Map=1", Run("wait 3", "gui Show", "gui Log", "gui Log"));
        Run("tap Accept", "wait 2");
        // Cleared here because the Game constructor resets other variables but not this one. The
        // steps after it still expect the panel, so they rely on the state set up by the Boot
        // above.
        System.Environment.SetEnvironmentVariable("GAME_COMPANY", null);
        string shown = Run("type abc", "show");
        // Log was tapped twice, yet the list must hold a single Log event entry.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, ">Log event<"));
        // Non-numeric input shows as 0 in the field.
        Assert.Contains("gui field: 0", shown);
        Assert.Contains("gui field: 250", Run("type 250", "show"));
        Assert.Equal(250, GamePlay_Control.Instance.Money);
        Assert.Contains("at LogEventTest.OnGUI", Run("gui Log event", "show"));
        Assert.DoesNotContain("Log event", Run("gui Clear", "show"));
    }

    [Fact]
    public void LogGameShowsFpsOnceASecond()
    {
        Boot();
        Run("wait 3.5");
        // After 3.5 s the readout must show 50 frames for the last whole second.
        Assert.Equal("FPS 50", Find<TextMeshPro>("FPS").text);
    }

    [Fact]
    public void FileBrowsersGoesUpListsAndOpensFiles()
    {
        Boot();
        string dir = Application.dataPath, parent = Path.GetDirectoryName(dir), file = Directory.GetFiles(dir)[0];
        // The trailing newline makes the match cover the whole button label, not a longer name
        // that starts with it.
        Assert.Contains("gui button: " + Path.GetFileName(file) + "\n", Run("wait 3", "show"));
        Assert.Contains("open url: " + file, Run("gui " + Path.GetFileName(file)));
        Assert.Contains("gui button: " + Path.GetFileName(dir) + "\n", Run("gui Back", "show"));
        Assert.Contains("gui button: " + Path.GetFileName(file) + "\n", Run("gui " + Path.GetFileName(dir), "show"));
        // Climbs to one level below the root. For a data path /a/b, the parent /a still has a
        // parent, so one Back leaves the browser at /a; the next Back reaches the root, and the
        // second one then finds no Back button.
        while (Path.GetDirectoryName(parent) != null) { Run("gui Back"); parent = Path.GetDirectoryName(parent); }
        Assert.Contains("no gui button Back", Run("gui Back", "gui Back"));
    }

    [Fact]
    public void PushTokenAndMessagesAreLogged()
    {
        var logs = new List<string>();
        LogCallback log = (text, stack, type) => logs.Add(text);
        Application.logMessageReceived += log;
        Boot();
        Run("wait 3", "push news Towers on sale");
        // Unhooked before the asserts, since the event is static and would otherwise keep adding
        // to this list during later tests.
        Application.logMessageReceived -= log;
        Assert.Contains("Received Token: local-device-token", logs);
        Assert.Contains("Received Message: news: Towers on sale", logs);
    }
}
