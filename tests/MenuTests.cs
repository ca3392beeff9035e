/*
 * Drives the main menu end to end through the Game harness. Each fact boots, seeds PlayerPrefs and
 * taps past the start screen with the Menu helper, then checks boards, texts, saved values and the
 * lines a Run prints. A value checked after a second Menu call shows what outlasts a relaunch. The
 * language fact sets the static language back to English so later facts start from it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>A player who has won map 1 (and the given saved ints) opens the menu.</summary>
    void Menu(params object[] prefs)
    {
        Boot();
        // These are written after Boot and before Start is tapped, so the menu reads them when it
        // opens; MapCurrent 2 is what stands for having won map 1.
        PlayerPrefs.SetInt("AcceptGame", 1);
        PlayerPrefs.SetInt("MapCurrent", 2);
        // prefs is read as key/value pairs: ("StarMap1Level1", 2) sets StarMap1Level1 to 2. An odd
        // count throws IndexOutOfRangeException, and a non-string key or non-int value throws
        // InvalidCastException.
        for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Run("wait 4", "tap Start", "wait 2");
        // Every fact depends on this check: no menu tap is valid until the start flow has reached
        // GameMenu.
        Assert.Equal("GameMenu", Scene);
    }

    [Fact]
    public void SelectMapLockedDifficultyThenPlay()
    {
        Menu("StarMap1Level1", 2);
        // Map3 lies past MapCurrent 2, so tapping it must open no board.
        Run("tap Map3");
        Assert.False(Shown("BoardSelectMap"));
        Run("tap Map1");
        Assert.Equal("1. Green Valley", Text("BoardSelectMap/Title"));
        // Two saved stars on level 1 light Star2 but not Star3. Hard is open while VeryHard still
        // carries its lock.
        Assert.True(Shown("Stars1/Star2") && !Shown("Stars1/Star3") && Shown("VeryHard/Lock") && !Shown("Hard/Lock"));
        // The locked difficulty only plays the lock sound and shows the hint. GameSetup.level
        // stays at 1.
        Assert.Contains("sound: BoardSelectMap_ClickChooseLevelLock", Run("tap VeryHard"));
        Assert.Equal("Win hard mode first to unlock it.", Text("Description"));
        Assert.Equal(1, GameSetup.level);
        // Hard then Play starts map 1 at level 2 in normal mode, and level 2 is also stored as the
        // map's chosen level.
        Run("tap Hard", "tap Play", "wait 1.5");
        Assert.Equal("GamePlay", Scene);
        Assert.True(GameSetup.map == 1 && GameSetup.level == 2 && GameSetup.gameMode == GameMode.normal);
        Assert.Equal(2, StaticData.GetLevelMap(1));
    }

    [Fact]
    public void WorldMapDotsStandAStepApartAlongTheRoad()
    {
        Menu("MapCurrent", 4);
        var curve = Find<GeneratePoint>("Road").listPoint;
        float length = 0;
        // Sums the segment lengths of the road curve. A curve with points (0,0), (3,0), (3,4) has
        // length 3 + 4 = 7.
        for (int i = 1; i < curve.Count; i++) length += Vector3.Distance(curve[i - 1], curve[i]);
        var road = Find<CreatePoint>("Road");
        int count = road.AllListPointObj.Sum(dots => dots.Count);
        // One dot is expected per whole unit of road. A length of 7.9 truncates to 7 dots.
        Assert.Equal((int)length, count);
        // The road dotted again at the default step, 0.1.
        Host.Set(road, "distance", 0.1f);
        // CreateAllPoint is private, so it is reached by reflection. If it is renamed, GetMethod
        // returns null and Invoke throws NullReferenceException.
        typeof(CreatePoint).GetMethod("CreateAllPoint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(road, null);
        // The second pass adds its dots to the first pass's, so only the difference is checked.
        // For a road 12.5 long, that is 12 dots at first and about 125 more at step 0.1.
        Assert.Equal((int)(length / 0.1f), road.AllListPointObj.Sum(dots => dots.Count) - count);
    }

    [Fact]
    public void QuestClaimOnlyWhenComplete()
    {
        Menu();
        Run("tap ButtonQuest");
        Assert.Equal("1/1", Text("Progress"));
        // Claiming the finished quest pays 10 gems and 3 exp and moves on to the next quest at
        // 0/6.
        Run("tap Claim");
        Assert.Equal("10", Text("Gems/Count"));
        Assert.Equal("<sprite=1> 3/100", Text("Exp/Count"));
        Assert.Equal("0/6", Text("Progress"));
        // With the next quest unfinished, Claim has no active button, so a second claim pays
        // nothing.
        Assert.Contains("no active button", Run("tap Claim"));
        Assert.Equal(10, StaticData.Gems);
        // The relaunch shows that the move to the star quest was saved.
        Menu();
        Run("tap ButtonQuest");
        Assert.Equal("Collect 6 stars", Text("ItemQuest(Clone)/Name"));
    }

    [Fact]
    public void KillEnemyQuestClaimAtTarget()
    {
        Menu();
        Run("tap QuestFlag1");
        Assert.Equal("Quest: Kill 20 enemies", Text("Describe"));
        Assert.True(Shown("BoardQuestKillEnemies/Play") && !Shown("BoardQuestKillEnemies/Claim"));
        // The saved kill count is set to exactly the target of 20. Closing and reopening the board
        // makes it read the new count.
        PlayerPrefs.SetInt("CountKillEnemiesInQuestMap1", 20);
        Run("tap BoardQuestKillEnemies/Close", "tap QuestFlag1", "tap Claim");
        Assert.Equal("Level: 2", Text("BoardQuestKillEnemies/Level"));
        Assert.Equal(30, MenuManager.Gems);
        // The gem sound comes about a second after the claim, not on the tap itself.
        Assert.Contains("sound: BoardShop_BuyGems", Run("wait 1"));
        Run("tap BoardQuestKillEnemies/Close");
    }

    [Fact]
    public void SoundAndMusicSwitchesKept()
    {
        Menu();
        Run("tap ButtonSettings", "tap Sound", "tap Music");
        Assert.True(AudioManager.VolumeSound == 0 && AudioManager.VolumeMusic == 0);
        // After relaunch, both mute marks show, so the switches were saved.
        Menu();
        Run("tap ButtonSettings");
        Assert.True(Shown("Sound/Mute") && Shown("Music/Mute"));
        // Sound is still muted, so neither the music tap nor the Rate tap prints a sound line.
        Assert.DoesNotContain("sound:", Run("tap Music", "tap Rate"));
        Assert.False(Shown("Music/Mute"));
    }

    [Fact]
    public void SettingsLinksAskFirstAndBoardsOpen()
    {
        Menu();
        Run("tap ButtonSettings");
        // Declining a link prompt opens nothing; only Yes opens the URL.
        Assert.DoesNotContain("open url", Run("tap Rate", "tap No"));
        Assert.Contains("open url: " + StaticData.linkGame, Run("tap Rate", "tap Yes"));
        Assert.Contains("open url: " + StaticData.linkMoreGame, Run("tap MoreGames", "tap Yes"));
        Run("tap Contact");
        Assert.Contains("open url: " + StaticData.linkFB, Run("tap FanPage"));
        // Substring(10) strips the "open url: " prefix. Single throws if there is not exactly one
        // mailto line.
        string mail = Run("tap ReportCrash").Split('\n').Single(l => l.StartsWith("open url: mailto:")).Substring(10);
        // A space would mean the mail link was not URL-encoded.
        Assert.DoesNotContain(" ", mail);
        // The decoded link carries the crash subject and the device name. The screen size must
        // read 1280x720.
        Assert.Matches(@"\?subject=Report bug CRASH&body=DeviceName: .+ - Screen size: 1280x720$", System.Uri.UnescapeDataString(mail));
        Run("tap BoardNoticeFeedback/Close", "tap Backup");
        Assert.Equal("2/3", Text("countMap"));
        Run("tap BoardProfile/Close", "tap Language");
        Assert.True(Shown("BoardLanguage"));
    }

    [Fact]
    public void ChangeLanguageReloadsTexts()
    {
        Menu();
        Run("tap ButtonSettings", "tap Language", "tap English");
        Assert.False(Shown("BoardConfirm"));
        Run("tap Vietnamese", "tap Yes", "wait 1.5", "tap ButtonSettings");
        Assert.Equal("Cài đặt", Text("BoardSettings/Title"));
        // Vietnamese is stored as 0 in Language, and the default of 1 is not used.
        Assert.Equal(0, PlayerPrefs.GetInt("Language", 1));
        // The language is a static field and survives into other facts, so it is set back here.
        language.LanguageManager.language = language.Language.English;
    }

    [Fact]
    public void LevelUpCarriesExpOverLevelsAndShowsTheNewestVipNoticeOnce()
    {
        // The quest reward is added to the saved 347 exp. The player must end at level 2 with 50
        // carried over.
        Menu("ExpExtraPlayer", 347);
        Run("tap ButtonQuest", "tap Claim");
        Assert.True(StaticData.GetLevelPlayer() == 2 && StaticData.GetExpExtraPlayer() == 50);
        Assert.Equal("<sprite=1> 50/300", Text("Header/Exp/Count"));
        Assert.Equal("Unlock Vip2", Text("VipName"));
        Assert.True(Shown("BoardNoticeVip/Crest/Crest2(Clone)"));
        // On the next launch, the VIP notice must not appear again.
        Menu();
        Assert.False(Shown("BoardNoticeVip"));
    }
}
