/*
 * Tests tower building, upgrading, shooting, cannon stuns, projectile hand-off, soldier voice
 * lines and barracks soldiers. Each test opens a battle with Battle, drives input through Run
 * command strings, spawns enemies with Goblin and waits on conditions with Until.
 */
using System.Linq;
using getTower;
using tower;
using UnityEngine;
using Xunit;

public class TowerTests : Game
{
    /// <summary>A new player's first battle (map 1: plots at -3 0.5, 1 0.5 and 5 -2.5) with gold to spend; no waves unless asked.</summary>
    void Battle(int money = 1000, bool waves = false)
    {
        Boot();
        Run("wait 3", "tap Accept", "wait 1.5");
        Play.Money = money;
        // StopAllCoroutines halts every coroutine running on Play, not only the wave spawner.
        if (!waves) Play.StopAllCoroutines();
    }

    /// <summary>
    /// Single throws unless exactly one active tower of the type exists, so each test builds at
    /// most one tower per type.
    /// </summary>
    static Tower Built(TypeTower type) { return Object.FindObjectsOfType<Tower>().Single(t => t.gameObject.activeSelf && t.TypeTower == type); }

    [Fact]
    public void DraggingASlotOntoAPlotBuildsItForItsCostAndAgainRaisesIt()
    {
        // 250 gold with waves running: the first Archer costs 70 (250 to 180), and dragging it
        // onto the same plot upgrades it for another 70 (to 110).
        Battle(250, true);
        Find<AdditionTowerManager>("Archer").Select();
        Assert.NotNull(Host.Find("TowerLand2/Hint"));
        Find<AdditionTowerManager>("Archer").ResetParam();
        Run("drag BuildBar/Archer 1 0.5");
        Assert.Equal(180, Play.Money);
        Assert.Equal(new Vector3(1, 0.5f, -0.1f), Built(TypeTower.towerArcher).transform.position);
        Run("drag BuildBar/Archer 1 0.5");
        Assert.Equal(110, Play.Money);
        Assert.Equal(2, Built(TypeTower.towerArcher).Level);
        // 0 2.5 is not one of the map's plots and the Cannon slot is still locked, so neither drag
        // spends gold.
        Run("drag BuildBar/Wizart 0 2.5", "drag BuildBar/Cannon 5 -2.5");
        Assert.Equal(110, Play.Money);
        Play.Money = 60;
        // 60 gold is too little for a Soldier, so nothing is built and the money stays at 60.
        Run("drag BuildBar/Soldier -3 0.5");
        Assert.Equal(60, Play.Money);
        Assert.Null(Host.Find("TowerSoldier(Clone)"));
        Assert.NotNull(Host.Find("Cannon/Lock"));
        Run("tap CallWave");
        // Calling the wave must raise the gold from 60 to 65 within the limit of 15.
        Until(() => Play.Money == 65, 15);
    }

    [Fact]
    public void TowersShootTheNearestEnemyInRangeWithTheProjectileOfTheirLevel()
    {
        Battle();
        // The Cannon slot starts locked, so it is opened before it is dragged.
        Find<AdditionTowerManager>("Cannon").Open = true;
        Run("drag Archer -3 0.5", "drag Wizart 1 0.5", "drag Cannon 5 -2.5");
        foreach (var tower in new[] { TypeTower.towerArcher, TypeTower.towerWizart, TypeTower.towerCannon }.Select(Built))
            for (int level = 1; level <= tower.MaxLevel; level++)
            {
                tower.Level = level;
                // A fresh goblin, 0.3 right of and 1.2 below the tower, is spawned for each level;
                // it starts at 30 Hp, so falling below 30 or being Affected shows it was hit.
                var goblin = Goblin(tower.transform.position.x + 0.3f, tower.transform.position.y - 1.2f);
                Until(() => goblin.Hp < 30 || goblin.Affected);
                goblin.DestroyCharacter();
                // The wait lets the projectiles in flight land before the next level.
                Run("wait 1.5");
            }
        // Used projectiles stay as clones under the pool object, so its children list every kind
        // fired.
        var fired = Host.Find("All Poolling").transform.Cast<Transform>().Select(t => t.name).ToList();
        foreach (var name in "Arrow ArrowStraight Lightning Laser Ghost FireBallHeroDevil BoomAirBalloon Cannon Bomb RocketChase RocketTowerMain_Bomb".Split(' '))
            Assert.True(fired.Contains(name + "(Clone)"), name + ": " + string.Join(",", fired));
        Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions));
    }

    [Fact]
    public void AShellLandingWhereTheTargetIsGoneMissesAndTheCannonStunsFromLevelTwo()
    {
        Battle();
        Find<AdditionTowerManager>("Cannon").Open = true;
        Run("drag Cannon 5 -2.5");
        Built(TypeTower.towerCannon).Level = 3;
        var goblin = Goblin(5, -3.5f);
        // Once a shell exists, the goblin steps 1 unit aside, so the shell lands on empty ground
        // and its Hp stays 30.
        Until(() => Host.Find("Bomb(Clone)") != null);
        goblin.transform.position += new Vector3(1, 0, 0);
        Run("wait 1.5");
        Assert.Equal(30, goblin.Hp);
        Built(TypeTower.towerCannon).Level = 1;
        Until(() => goblin.Hp < 30);
        // A level 1 cannon only damages; level 2 must stun.
        Assert.False(goblin.Affected);
        Built(TypeTower.towerCannon).Level = 2;
        Until(() => goblin.Affected);
    }

    [Fact]
    public void AProjectileMovedOnFromItsLandingFliesOn()
    {
        Battle();
        var shot = new GameObject("Shot").AddComponent<StraightMove>();
        // The callback starts a second move when the first one lands, so after 3 seconds the shot
        // must stand at 1 1 0.
        shot.Move(new Vector3(1, 0, 0), () => shot.Move(new Vector3(1, 1, 0), null));
        Run("wait 3");
        Assert.True(Vector3.Distance(new Vector3(1, 1, 0), shot.transform.position) < 0.001f);
    }

    [Fact]
    public void SoldiersCallOutAgainInABattleReplayedWithinFiveSecondsOfACall()
    {
        Battle();
        Run("drag Soldier -3 0.5");
        Goblin(-4, 1.5f);
        Assert.Contains("sound: SoldierMelee_Voice", Run("wait 2"));
        // The replay comes about two seconds after the first call, inside the five-second window,
        // yet the soldier must call out again.
        Run("tap Settings", "tap BoardSettingsInGame/Replay", "tap Yes", "wait 2");
        Play.Money = 1000;
        Run("drag Soldier -3 0.5");
        Goblin(-4, 1.5f);
        Assert.Contains("sound: SoldierMelee_Voice", Run("wait 2"));
    }

    [Fact]
    public void BarracksSoldiersFightInTheirPlotsRangeAndFollowItsLevelHellFireAndWizard()
    {
        Battle();
        Run("drag Soldier -3 0.5", "wait 1");
        var soldiers = Object.FindObjectsOfType<soldier.SoldierMelee_Control>();
        // One barracks yields three soldiers; all must pick the near goblin, and the far one keeps
        // its 30 Hp.
        Assert.Equal(3, soldiers.Length);
        var far = Goblin(-5.2f, 2.2f);
        var near = Goblin(-4, 1.5f);
        Run("wait 1");
        Assert.All(soldiers, s => Assert.Same(near.gameObject, s.opponent));
        Until(() => !near.isLife(), 6);
        Assert.Equal(30, far.Hp);
        soldiers[0].Hp = 1;
        // Dragging a Soldier onto its own plot upgrades it, which refills Hp to 75 and switches
        // the skin to level2.
        Run("drag Soldier -3 0.5");
        Assert.Equal(75, soldiers[0].Hp);
        Assert.Equal("level2", soldiers[0].GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.Skin.Name);

        Run("drag HellFire -3 0.5");
        Assert.NotNull(Host.Find("SoldierMelee(Clone)/Effect19(Clone)"));
        // With HellFire on the plot, a hit of 50 must leave the soldier at 75.
        soldiers[0].GetComponent<ICharacter>().Hit(50, null, 0);
        Assert.Equal(75, soldiers[0].Hp);
        Assert.NotNull(Host.Find("HellFire/Reload"));

        var attack = soldiers[0].GetComponent<soldier.SoldierMelee_Attack>();
        // timeAttack is non-public, so it is read through reflection.
        var timeAttack = typeof(soldier.SoldierMelee_Attack).GetProperty("timeAttack", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        Run("wait 10", "drag Wizart -3 0.5");
        // A Wizart on the plot halves the attack interval to 0.5, and disabling the plot brings it
        // back to 1.
        Assert.Equal(0.5f, (float)timeAttack.GetValue(attack));
        Host.Find("TowerLand0").GetComponent<ITowerLand>().DisableTower(5);
        Assert.Equal(1f, (float)timeAttack.GetValue(attack));

        Built(TypeTower.towerSoldier).Level = 5;
        // At level 5, ten attacks must make the soldier strong, and a hit of 50 must then leave it
        // at 140.
        for (int i = 0; i < 10; i++) attack.CountAttack++;
        Assert.True(soldiers[0].isStrong);
        soldiers[0].GetComponent<ICharacter>().Hit(50, null, 0);
        Assert.Equal(140, soldiers[0].Hp);
        Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions));
    }
}
