/*
 * Tests recovery offered on the launch screen for the signed-in account p1, set in the
 * constructor. One fact seeds a backup in the database file and expects the menu with the
 * backed-up values. The other leaves the database without one and expects a notice and a disabled
 * Recover button.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RecoverTests : Game
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so every fact starts signed in as p1.
    /// </summary>
    public RecoverTests() { Environment.SetEnvironmentVariable("GAME_ACCOUNT", "p1:Alice"); }

    [Fact]
    public void RecoverAtLaunchReplacesLocalDataAndOpensMenu()
    {
        File.WriteAllText(Path.Combine(dataDir, "firebase-db.json"),
            "{\"Backup\":{\"p1\":{\"KeyInt\":{\"MapCurrent\":5},\"KeyString\":{\"PlayerID\":\"p1\"},\"KeyFloat\":{\"VolumeMusic\":0}}}}");
        PlayerPrefs.SetInt("Stale", 3);
        Boot();
        Run("wait 3", "tap Recover", "tap Yes", "wait 2");
        Assert.Equal("GameMenu", Scene);
        Assert.Equal(5, StaticData.mapCurrent);
        Assert.Equal(0, AudioManager.VolumeMusic);
        // A key that was not in the backup is gone afterwards, so recovery replaces all local
        // prefs instead of merging.
        Assert.Equal(0, PlayerPrefs.GetInt("Stale", 0));
    }

    [Fact]
    public void NoBackupShowsNoticeAndDisablesRecover()
    {
        Boot();
        Run("wait 3", "tap Recover", "tap Yes", "wait 0.5");
        Assert.Equal("Your google play account has no data", Find<TMPro.TextMeshPro>("BoardNotice/Describe").text);
        Assert.False(Find<Collider2D>("Recover").enabled);
        Assert.Equal("recoverDisabled", Find<SpriteRenderer>("Recover").sprite.name);
        // Without a backup, the game stays on the launch scene.
        Assert.Equal("GameData", Scene);
    }
}
