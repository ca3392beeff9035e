/*
 * Plays map 1 battles through the Game harness. The Battle helper sets the static GameSetup level
 * and mode, boots, accepts the first-battle prompt and hides the hero, so that only the facts' own
 * calls and the waves touch enemies. The facts then call waves, wait, hit or kill enemies, and
 * check gold, lives, boards, time scale and saved rewards. GameSetup and event handlers are static
 * and outlast a fact, which is why the quest fact resets gameMode at its end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    /// <summary>A new player's first battle (map 1), as GameData opens it, with GameSetup as given; returns what it printed.</summary>
    string Battle(int level = 1, GameMode mode = GameMode.normal)
    {
        // GameSetup is set before Boot so the battle that GameData opens uses this level and mode.
        GameSetup.level = level;
        GameSetup.gameMode = mode;
        Boot();
        var printed = Run("wait 3", "tap Accept", "wait 1.5");
        Assert.Equal("GamePlay", Scene);
        // The hero is hidden so it cannot attack or block enemies and change the counts and
        // timings the facts expect.
        Object.FindObjectOfType<hero.Hero_Control>().gameObject.SetActive(false);
        return printed;
    }

    [Fact]
    public void MapStartsWithGoldLivesAndNextWaveThenEnemiesWalkTheirLanes()
    {
        // The start event names level 1, map 1 and normal mode. Its parameter value is left
        // unchecked.
        Assert.Contains("facebook event: achieved_level 1 {level number=1, map number=1, game mode=normal, parameter=", Battle());
        Assert.Equal("250", Find<TMPro.TextMeshPro>("HUD/Money").text);
        Assert.Equal("20", Find<TMPro.TextMeshPro>("HUD/Healthy").text);
        Assert.Contains("Count \"x3\"", Run("show"));
        int called = 0;
        // The handler records the wave number passed to onCallWave; the first call must pass 1.
        Play.onCallWave += w => called = w;
        Run("tap CallWave", "wait 2.5");
        Assert.Equal(1, called);
        Assert.Null(Host.Find("InfoWave"));
        var goblins = Alive;
        Assert.Equal(3, goblins.Length);
        // The three goblins walk three different lanes, so their heights differ.
        Assert.Equal(3, goblins.Select(g => g.transform.position.y).Distinct().Count());
        // Each goblin starts at the height of the first point of its own path, compared to one
        // decimal place.
        Assert.All(goblins, g => Assert.Equal(g.ListPoint[0].y, g.transform.position.y, 1));
        Assert.Equal(3, Play.countAllEnemiesInMap);
    }

    [Fact]
    public void EnemyAtTheEndCostsALifeAndAKillPaysItsGold()
    {
        Battle();
        Run("tap CallWave", "wait 1");
        var first = Alive[0];
        first.GetComponent<ICharacter>().Hit(10, null, 0);
        // A goblin starts with 30 HP, so a hit of 10 leaves 20.
        Assert.Equal(20, first.Hp);
        first.GetComponent<ICharacter>().Hit(20, null, 0);
        // The next 20 damage kills it, and the kill pays 5, taking gold from 250 to 255.
        Assert.Equal(255, Play.Money);
        // Alive is read again, so this is the next goblin still walking, not the dead one.
        var gone = Alive[0];
        Run("wait 2");
        Assert.False(first.gameObject.activeSelf);
        Run("wait 14");
        // The two remaining goblins reach the end during the 14-second wait, taking lives from 20
        // to 18.
        Assert.Equal(18, Play.Healthy);
        // A shot landing on an enemy that has left the map kills nothing.
        gone.GetComponent<ICharacter>().Hit(30, null, 0);
        Assert.Equal("run", gone.GetComponent<Character_Animation>().currentAnimation);
        Assert.Equal(0, Play.countAllEnemiesInMap);
        // Any exception logged during the fact fails it, with the logged exceptions as the
        // message.
        Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions));
    }

    [Fact]
    public void NoLivesLeftLosesAndMapGoesBackToTheMenu()
    {
        Battle();
        // One life left means the first goblin to reach the end loses the map.
        Play.Healthy = 1;
        Run("tap CallWave", "wait 15");
        Assert.NotNull(Host.Find("BoardLose"));
        // The lose board stops game time.
        Assert.Equal(0, Time.timeScale);
        Run("tap BoardLose/Map", "wait 2");
        Assert.Equal("GameMenu", Scene);
    }

    [Fact]
    public void WinShowsStarsOfTheLevelAndSavesRewardsAndTheVideoBonus()
    {
        Battle(level: 2);
        // Three waves, each given four rounds of 3.5 seconds with a KillAll after each, so every
        // enemy is killed as it appears.
        for (int wave = 0; wave < 3; wave++)
        {
            Run("tap CallWave");
            for (int i = 0; i < 4; i++) { Run("wait 3.5"); KillAll(); }
        }
        Run("wait 3");
        var shown = Run("show");
        Assert.Contains("Star2 [starNormal]", shown);
        Assert.Contains("CountGems \"x20\"", shown);
        // Map 1 level 2 is saved with 3 stars, 20 gems and 2 bombs. MapCurrent moves to 2.
        Assert.Equal(3, StaticData.GetStarOfMap(1, 2));
        Assert.Equal(20, StaticData.Gems);
        Assert.Equal(2, StaticData.GetOwnItem(item.TypeItem.bomb));
        Assert.Equal(2, StaticData.mapCurrent);
        // The chest plays a video ad, and its bonus is one freeze item, shown as 3 owned
        // afterwards.
        Assert.Contains("video ad", Run("tap Chest", "wait 0.1"));
        Assert.Equal(3, StaticData.GetOwnItem(item.TypeItem.freeze));
        Assert.NotNull(Host.Find("BonusReward"));
        Assert.Contains("share: Share Image", Run("tap Share", "wait 0.1"));
    }

    [Fact]
    public void WithoutAReadyVideoTheChestDoesNothing()
    {
        Battle();
        // Destroying the ads object leaves no video ready. WinGame is called directly instead of
        // fighting the waves.
        Object.Destroy(Ads.AdsUnity.Instance.gameObject);
        Play.WinGame();
        Run("wait 2");
        Assert.DoesNotContain("video ad", Run("tap Chest", "wait 0.1"));
        Assert.Equal(0, StaticData.GetOwnItem(item.TypeItem.freeze));
        Assert.NotNull(Host.Find("LockReward"));
    }

    [Fact]
    public void QuestModeSavesKillsAndEndsWithTheQuestBoard()
    {
        Battle(mode: GameMode.questKillEnemies);
        Run("tap CallWave", "wait 2.5");
        KillAll();
        // In quest mode, each kill is added to the saved count for map 1.
        Assert.Equal(3, SavePrefs.GetInt("CountKillEnemiesInQuestMap1"));
        Play.Healthy = 0;
        // Losing all lives in quest mode shows the quest end board instead of the lose board.
        Assert.Null(Host.Find("BoardLose"));
        Assert.Equal("Mission failed", Find<TMPro.TextMeshPro>("BoardQuestEnd/Notice").text);

        Battle(mode: GameMode.questKillEnemies);
        // Starting one kill short of the target means the wave's kills complete the mission.
        SavePrefs.SetInt("CountKillEnemiesInQuestMap1", GameSetup.countKillEnemies - 1);
        Run("tap CallWave", "wait 0.1");
        KillAll();
        Play.Healthy = 0;
        Assert.Equal("Mission completed", Find<TMPro.TextMeshPro>("BoardQuestEnd/Notice").text);
        Run("tap BoardQuestEnd/Map", "wait 2");
        Assert.Equal("GameMenu", Scene);
        // gameMode is static, so it is set back to normal for later facts.
        GameSetup.gameMode = GameMode.normal;
    }

    [Fact]
    public void SettingsAskBeforeReplayAndHome()
    {
        Battle();
        Play.Money = 100;
        Run("tap Settings");
        // The settings board pauses the game; closing it sets the time scale back to 1.
        Assert.Equal(0, Time.timeScale);
        Run("tap Close");
        Assert.Equal(1, Time.timeScale);
        Run("tap Settings", "tap BoardSettingsInGame/Replay");
        Assert.Equal("Play this map again?", Find<TMPro.TextMeshPro>("BoardConfirm/Message").text);
        Run("tap No", "wait 2");
        // Declining the replay keeps the current map, so the 100 gold set by the fact stays.
        Assert.Equal(100, Play.Money);
        Run("tap BoardSettingsInGame/Replay", "tap Yes", "wait 2");
        // Accepting replays the map, which restores the starting 250 gold.
        Assert.Equal(250, Play.Money);
        Assert.Contains("open url: mailto:", Run("tap Settings", "tap Contact"));
        Run("tap BoardSettingsInGame/Sound");
        Assert.Equal(0, AudioManager.VolumeSound);
        Assert.NotNull(Host.Find("MuteSound"));
        Run("tap Home", "tap Yes", "wait 2");
        Assert.Equal("GameMenu", Scene);
    }

    [Fact]
    public void SpeedButtonDoublesAndRestoresTheBattleSpeed()
    {
        Battle();
        Run("tap Speed");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("x2", Find<TMPro.TextMeshPro>("Speed").text);
        Run("tap Speed");
        Assert.Equal(1, Time.timeScale);
        // The open settings board pauses the battle and keeps the HUD behind it from taps; closing it resumes at x1.
        Run("tap Speed", "tap Settings", "tap Speed");
        Assert.Equal(0, Time.timeScale);
        Run("tap BoardSettingsInGame/Close");
        Assert.Equal("x1", Find<TMPro.TextMeshPro>("Speed").text);
    }

    [Fact]
    public void AttackEventHitsTheOpponentAndTheEnemyWaitsWhileFighting()
    {
        Battle();
        Run("tap CallWave", "wait 0.5");
        var goblin = Alive[0];
        var wolf = Play.CreateEnemy(1);
        wolf.GetComponent<ICharacter>().Init();
        wolf.layer = 4;
        wolf.transform.position = goblin.transform.position + new Vector3(0.3f, 0, 0);
        // The goblin looks for opponents only on layers in layerOpponent. 1 << 4 = 16 selects
        // layer 4, the layer the wolf was placed on 0.3 to the right.
        Host.Set(goblin.GetComponent<Enemy_Attack>(), "layerOpponent", (LayerMask)(1 << 4));
        Run("wait 0.6");
        Assert.Same(wolf, goblin.opponent);
        var stand = goblin.transform.position;
        Run("wait 0.5");
        // One attack takes the wolf from 20 to 18 HP, while the goblin stays where it stood.
        Assert.Equal(18, wolf.GetComponent<ICharacter>().Hp);
        Assert.Equal(stand, goblin.transform.position);
        wolf.GetComponent<ICharacter>().Hit(100, null, 0);
        Run("wait 1");
        // Once the wolf dies, the goblin drops it and walks on.
        Assert.False(goblin.hasOpponent);
        Assert.NotEqual(stand, goblin.transform.position);
    }

    [Fact]
    public void StunStopsAndSlowSlowsTheWalk()
    {
        Battle();
        Run("tap CallWave", "wait 0.1");
        var goblin = Alive[0];
        goblin.Stun(1);
        var stand = goblin.transform.position;
        Run("wait 0.9");
        // Stun(1) holds the goblin still; 0.9 seconds later it has not moved.
        Assert.Equal(stand, goblin.transform.position);
        Run("wait 0.2");
        var from = goblin.transform.position.x;
        goblin.Slow(2, 0.5f);
        Run("wait 1");
        // Under Slow(2, 0.5f), the goblin covers about 0.75 in x over one second, checked to one
        // decimal place.
        Assert.Equal(0.75f, goblin.transform.position.x - from, 1);
    }
}
