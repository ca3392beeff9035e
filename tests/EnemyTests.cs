/*
 * Exercises enemy kinds and bosses inside a real battle. Battle boots a new player into map 1,
 * replays into another map when asked, raises the lives and switches off the hero so only the
 * units a test spawns take part. Spawn creates an enemy from its data index, places and
 * initialises it, and can start it on a lane; Soldier moves such a goblin to the Army layer to
 * stand in for an army unit. Tests then advance time with waits, hit units through their own Hit
 * path and check hit points, money, gems, scene objects and the recorded exceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Game
{
    /// <summary>A new player's map 1, then GameSetup's map through Replay; lives to spare.</summary>
    void Battle(int map)
    {
        // GameSetup's fields are static and outlive a test, so they are reset before each Boot.
        GameSetup.level = 1;
        GameSetup.gameMode = GameMode.normal;
        Boot();
        Run("wait 3", "tap Accept", "wait 1.5");
        GameSetup.map = map;
        // Map 1 comes from the first launch; any other map is reached by setting GameSetup.map,
        // replaying and then letting the new map load.
        if (map > 1) { Play.Replay(); Run("wait 2"); }
        Play.Healthy = 1000;
        // The hero is switched off so it takes no part in fights with the spawned units.
        Object.FindObjectOfType<hero.Hero_Control>().gameObject.SetActive(false);
    }

    /// <summary>An enemy standing at x y; walking its lane from point 0 of road 0 if lane >= 0.</summary>
    static Enemy_Control Spawn(string kind, float x, float y, int lane = -1)
    {
        var go = Play.CreateEnemy(Resources.Load<EnemyData>("Enemies/" + kind).index);
        // Placed before Init; with lane -1 no Move is issued, so the enemy stays where it stands.
        go.transform.position = new Vector3(x, y, 0);
        go.GetComponent<ICharacter>().Init();
        if (lane >= 0) go.GetComponent<IEnemy>().Move(TypeCharacterMove.walk, 0, lane, 0, () => { });
        return go.GetComponent<Enemy_Control>();
    }

    /// <summary>A stand-in army unit: a goblin on the Army layer.</summary>
    static Enemy_Control Soldier(float x, float y)
    {
        var unit = Spawn("Goblin", x, y);
        unit.gameObject.layer = LayerMask.NameToLayer("Army");
        return unit;
    }

    static void Hit(Component unit, float loss, GameObject attacker = null) { unit.GetComponent<ICharacter>().Hit(loss, attacker, 0); }
    static DragonBossBodyPart_Control Part(string name) { return Host.Find("DragonBoss/" + name).GetComponent<DragonBossBodyPart_Control>(); }
    static bool Hittable(string part) { return Part(part).GetComponent<Collider2D>().enabled; }
    /// <summary>
    /// Passing the joined exceptions as the message shows them when the check fails.
    /// </summary>
    static void NoExceptions() { Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions)); }

    [Fact]
    public void ReplayStartsMap2WithItsGoldAndRoadsItsWavesBringTheKindsAndFlyersTakeTheFlyRoad()
    {
        Battle(2);
        Run("tap CallWave", "wait 5.5");
        Assert.NotNull(Host.Find("Map2(Clone)"));
        Assert.Equal(300, Play.Money);
        // Both roads of map 2 must carry live enemies after the first wave.
        Assert.Equal(new[] { 0, 1 }, Alive.Select(e => e.IndexRoad).Distinct().OrderBy(r => r));
        Run("wait 3.5", "tap CallWave", "wait 19", "tap CallWave", "wait 6");
        var enemies = Object.FindObjectsOfType<Enemy_Control>();
        // Superset means every listed kind must appear among the names present after three waves;
        // other kinds may be there too.
        Assert.Superset(new[] { "Healer", "Shield", "Locker", "Stealer", "OrangeDragon" }.ToHashSet(), enemies.Select(e => e.name.Replace("(Clone)", "")).ToHashSet());
        // Precision 0 rounds both values to whole numbers, so the flyer's y must lie near 4.
        Assert.Equal(4, enemies.First(e => e.name.StartsWith("OrangeDragon")).transform.position.y, 0);
        NoExceptions();
    }

    [Fact]
    public void HealerHealsHurtAlliesInRangeByItsDamageAndSkipsTheOthers()
    {
        Battle(1);
        var healer = Spawn("Healer", 0, 0);
        var near = Spawn("Goblin", 1, 0);
        var far = Spawn("Goblin", 4, 0);
        Run("wait 1");
        // Allies alone do not give the healer an opponent.
        Assert.False(healer.hasOpponent);
        Hit(near, 26);
        Hit(far, 26);
        Run("wait 3");
        // Goblins start at 30. The near one fell to 4 and gained 25 within the three seconds,
        // while the far one, 4 units away, stayed at 4.
        Assert.Equal(29, near.Hp);
        Assert.Equal(4, far.Hp);
    }

    [Fact]
    public void LockerLocksTheTowersOfAPlotWithin2For5sAndSkipsEmptyPlots()
    {
        Battle(1);
        var locker = Spawn("Locker", -3, 1.5f).GetComponent<Enemy_LockTower>();
        var land = Host.Find("TowerLand0").GetComponent<towerLand.TowerLand>();
        // Eleven seconds with no tower on any plot must leave the locker idle.
        Run("wait 11");
        Assert.False(locker.IsAction);
        // Invariant formatting keeps the decimal point a dot whatever the machine's culture, so
        // the coordinates read the same.
        Run(System.FormattableString.Invariant($"drag Archer {land.position.x} {land.position.y}"), "wait 1.1");
        Assert.True(locker.IsAction);
        Assert.True(land.isDisable);
        // Five more seconds end the lock and free the locker.
        Run("wait 5");
        Assert.False(land.isDisable);
        Assert.False(locker.IsAction);
    }

    [Fact]
    public void SpawnersReleaseThreeSpidersAheadOrFromTheBodyEvery10s()
    {
        Battle(1);
        Spawn("Clakals", -9, 2, 1);
        var kirra = Spawn("Kirra", -9, 2, 0);
        Run("wait 11.6");
        Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
        Run("wait 0.6");
        var spiders = Object.FindObjectsOfType<Enemy_Control>().Where(e => e.name.StartsWith("Spider")).ToList();
        // Six spiders in all: three must be ahead past x 2.5 and three within 2 of Kirra's body.
        Assert.Equal(6, spiders.Count);
        Assert.Equal(3, spiders.Count(e => e.transform.position.x > 2.5f));
        Assert.Equal(3, spiders.Count(e => Vector3.Distance(e.transform.position, kirra.transform.position) < 2));
        Hit(spiders[0], 10);
        Assert.Equal(252, Play.Money);
        NoExceptions();
    }

    [Fact]
    public void ShieldResistsArrowsAndWizardsDragonFiresAndStealerFightsOnTheMoveAndGivesGems()
    {
        Battle(1);
        var shield = Spawn("Shield", 0, -3);
        // Builds a bare weapon object whose ObjectID id carries the tower name passed in.
        System.Func<string, GameObject> weapon = id => Host.Set(new GameObject(id).AddComponent<ObjectID>(), "id", id).gameObject;
        Hit(shield, 50, weapon("arrowTower1"));
        Hit(shield, 50, weapon("wizartTower1"));
        Hit(shield, 5);
        // The two tower hits of 50 and the plain 5 together leave the shield at 50.
        Assert.Equal(50, shield.Hp);
        Spawn("OrangeDragon", 0, 0);
        var target = Soldier(1.5f, 0);
        var stealer = Spawn("Stealer", -9, 2, 1);
        Soldier(-7, 2);
        Run("wait 1.1");
        Assert.NotNull(Host.Find("FireBall(Clone)"));
        // The stealer must engage the soldier at x -7 while walking its lane, already past x -6.5.
        Assert.True(stealer.hasOpponent && stealer.transform.position.x > -6.5f);
        Run("wait 0.9");
        // Two seconds near the dragon take 6 off the 30-point goblin.
        Assert.Equal(24, target.Hp);
        Hit(stealer, 100);
        // The kill shows a +10 gem popup and adds 10 to the saved gems.
        Assert.Contains("Gems \"+10\"", Run("wait 0.4", "show"));
        Assert.Equal(10, StaticData.Gems);
        Run("wait 1.15");
        // About 1.55 s after the kill the stealer must be partway faded, with alpha strictly
        // between 0.01 and 0.99; by 1.85 s it is switched off.
        Assert.InRange(stealer.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A, 0.01f, 0.99f);
        Run("wait 0.3");
        Assert.False(stealer.gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void DragonBossRisesAfterWave2PartsAttackInTurnItsCentreOpensOnceTheLegsDieAndItsDeathWins()
    {
        Battle(3);
        // Before any wave, map 3 already counts one enemy, the boss.
        Assert.Equal(1, Play.countAllEnemiesInMap);
        Run("tap CallWave", "wait 7", "tap CallWave", "wait 29");
        // After the second wave no part is hittable yet; 3.1 s later both legs are, while the
        // centre stays shut.
        Assert.False(Hittable("LegLeft") || Hittable("Center"));
        Run("wait 3.1");
        Assert.True(Hittable("LegLeft") && Hittable("LegRight") && !Hittable("Center"));
        var target = Soldier(6.5f, -3);
        var parts = new[] { "LegLeft", "LegRight", "Center" }.Select(Part).ToList();
        var attacked = new System.Collections.Generic.HashSet<DragonBossBodyPart_Control>();
        // Ten seconds in 0.1 s steps, healing the bait soldier each step so it lasts. At no step
        // may two parts attack together, and at least two different parts must attack over the
        // run.
        for (int i = 0; i < 100; i++)
        {
            Run("wait 0.1");
            target.Heal(100);
            Assert.True(parts.Count(p => p.isAttacking) <= 1);
            attacked.UnionWith(parts.Where(p => p.isAttacking));
        }
        Assert.True(attacked.Count >= 2);
        Hit(Part("LegLeft"), 300);
        Run("wait 1.1");
        // One dead leg is not enough to open the centre.
        Assert.False(Hittable("Center"));
        Hit(Part("LegRight"), 300);
        Run("wait 1.1");
        Assert.True(Hittable("Center"));
        Hit(Part("Center"), 500);
        Run("wait 5.1");
        Assert.NotNull(Host.Find("BoardWin"));
        NoExceptions();
    }

    [Fact]
    public void WithOnlyTheBossLeftMinionsComeEvery6sAndTimeOutLoses()
    {
        Battle(3);
        // Twelve 5-second rounds, with a wave called at rounds 0, 4 and 8 and every enemy killed
        // after each round, leave only the boss after 60 s.
        for (int i = 0; i < 12; i++) { Run(i % 4 == 0 ? "tap CallWave" : "", "wait 5"); KillAll(); }
        Assert.Equal(1, Play.countAllEnemiesInMap);
        // The countdown must read 01 or 02 minutes, with the KillBoss marker shown.
        Assert.Matches("Time \"0[12]:[0-9]{2}\"", Run("show"));
        Assert.NotNull(Host.Find("KillBoss"));
        Run("wait 6");
        // Six seconds later a minion joins the boss.
        Assert.Equal(2, Play.countAllEnemiesInMap);
        // The Lose board must not appear within 106 s of the check, but it must be there by 130 s.
        Run("wait 100");
        Assert.Null(Host.Find("BoardLose"));
        Run("wait 24");
        Assert.NotNull(Host.Find("BoardLose"));
    }

    [Fact]
    public void GoldenBirdCountsAsAnEnemyWakesAtWave2LasersInRangeAndDiesLast()
    {
        Battle(2);
        // The golden bird counts as an enemy before any wave.
        Assert.Equal(1, Play.countAllEnemiesInMap);
        var soldier = Soldier(5, -3.5f);
        Run("tap CallWave", "wait 10");
        // The soldier is still at 30 after the first wave and ten seconds of waiting.
        Assert.Equal(30, soldier.Hp);
        Run("tap CallWave", "wait 0.3");
        Assert.NotNull(Host.Find("Bubble"));
        Run("wait 4");
        Assert.Null(Host.Find("Bubble"));
        // After the bubble has come and gone, the soldier must have lost hit points in whole tens.
        Assert.True(soldier.Hp < 30 && soldier.Hp % 10 == 0);
        // Forty seconds of clearing the map; the bird must be dead at the end, and the win board
        // follows 1.1 s later.
        for (int i = 0; i < 8; i++) { KillAll(); Run("wait 5"); }
        Assert.False(Host.Find("GoldenBird").GetComponent<GoldenBird_Control>().isLife());
        Run("wait 1.1");
        Assert.NotNull(Host.Find("BoardWin"));
        NoExceptions();
    }
}
