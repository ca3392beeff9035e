/*
 * Tests the three heroes, their skills, a pet, runes and path finding on map 1. Battle writes the
 * given key and value pairs into PlayerPrefs before Boot, takes a new player through the privacy
 * screen into battle and, unless waves are wanted, stops the gameplay controller's coroutines.
 * Hero looks up the hero each time it is read, and Count reads a skill button's charge label.
 * Tests move time with waits or Until and check positions, hit points, money, charges and the
 * recorded exceptions.
 */
using System.Linq;
using hero;
using UnityEngine;
using Xunit;

public class HeroTests : Game
{
    static Hero_Control Hero { get { return Object.FindObjectOfType<Hero_Control>(); } }

    /// <summary>Map 1 (hero point 2 0, a wall at 0 -3) for a player with these saved ints; waves only when asked.</summary>
    void Battle(bool waves, params object[] prefs)
    {
        // Pairs are key then value; an odd count or a value that is not an int throws on the casts
        // or the index.
        for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Boot();
        Run("wait 3", "tap Accept", "wait 1.5");
        if (!waves) Play.StopAllCoroutines();
    }

    static string Count(int skill) { return Host.Find("Skill" + skill + "/Count").GetComponent<TMPro.TextMeshPro>().text; }

    [Theory, InlineData(0), InlineData(1), InlineData(2)]
    public void EachHeroFightsTheFirstWaveOnItsRoadAndTheKillsPayGold(int hero)
    {
        Battle(true, "HeroUsed", hero);
        Run("tap CallWave");
        // Allows up to 40 s for kills to raise the gold to 265.
        Until(() => Play.Money >= 265, 40);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void DeadHeroRevivesAtTheHeroPointAfterItsTime()
    {
        Battle(false);
        var hero = Hero;
        // Moved off its point first, so the revive is seen to reset the position, z included, from
        // 1 back to 0.
        hero.MoveTo(new Vector3(-1, 1, 1), null);
        Run("wait 1");
        hero.Hit(5000, null);
        Run("wait 9");
        // Still down 9 s after dying, then back within 12 s at 1000 hit points.
        Assert.False(hero.gameObject.activeSelf);
        Run("wait 3");
        Assert.True(hero.gameObject.activeSelf);
        Assert.Equal(1000, hero.Hp);
        Assert.Equal(new Vector3(2, 0, 0), hero.transform.position);
    }

    [Fact]
    public void HeroWalksAroundTheWallToAPointBehindIt()
    {
        Battle(false);
        bool arrived = false, inWall = false;
        Hero.transform.position = new Vector3(0, -2, 0);
        // With attacking off, no target can pull the hero away from its route.
        Hero.SetCanAttack(false);
        Hero.MoveTo(new Vector3(0, -3.8f, 0), ok => arrived = ok);
        for (int i = 0; i < 40 && !arrived; i++)
        {
            Run("wait 0.1");
            // Sampled every 0.1 s for at most 4 s; any sample inside a Wall collider fails the
            // test.
            inWall |= Physics2D.OverlapPoint(Hero.transform.position, LayerMask.GetMask("Wall"));
        }
        Assert.True(arrived);
        Assert.False(inWall);
    }

    [Fact]
    public void PathIsTheShortestWhenAnOpenNodeIsReachedMoreCheaply()
    {
        // Node 3 is opened from 5 first; its cheaper route through 6 must move it up the open set.
        int[,] pos = { { 6, 4 }, { 2, 1 }, { 2, 2 }, { 10, 9 }, { 8, 10 }, { 5, 0 }, { 9, 9 } };
        // Only node 4 lists node 1, so the path must end 4 then 1. Node 3 costs about 4.12 + 10.30
        // = 14.42 through 5 but 5.83 + 1 = 6.83 through 6, for a total near 6.83 + 2.24 + 10.82 =
        // 19.89.
        int[][] links = { new[] { 2, 5, 6 }, new[] { 4 }, new[] { 0, 6 }, new[] { 4, 5, 6 }, new[] { 1, 3, 5 }, new[] { 0, 3, 4, 6 }, new[] { 0, 2, 3, 5 } };
        var nodes = links.Select((l, i) => new PolyNav2D.PathNode { pos = new Vector2(pos[i, 0], pos[i, 1]), links = l.ToList() }).ToList();
        Vector2[] path = null;
        // AStar is reached by reflection from NavAgent's assembly and called as a static method.
        // The path comes back through the callback, which must have run by the time Invoke returns
        // for the assert below.
        typeof(NavAgent).Assembly.GetType("AStar").GetMethod("CalculatePath").Invoke(null, new object[] { nodes[0], nodes[1], nodes, new System.Action<Vector2[]>(p => path = p) });
        Assert.Equal(new[] { nodes[0].pos, nodes[6].pos, nodes[3].pos, nodes[4].pos, nodes[1].pos }, path);
    }

    [Fact]
    public void ACertainChanceAlwaysComesAndAOnePercentChanceSometimes()
    {
        var draws = Enumerable.Range(0, 1000);
        // A chance of 100 must hold on all 1000 draws. A 1% chance misses all 1000 with
        // probability 0.99^1000, about 4.3e-5, so the next check almost never fails by luck.
        Assert.True(draws.All(i => StaticFunc.RandomProbability(100)));
        Assert.Contains(draws, i => StaticFunc.RandomProbability(1));
    }

    [Fact]
    public void KnightTapsHisShieldOnlyWithAChargeAndTheButtonReloads()
    {
        Battle(false);
        Run("tap Skill1");
        // With no charge yet, the tap starts no skill.
        Assert.False(Hero.IsUseSkill);
        Run("wait 10");
        Assert.Equal("1", Count(1));
        Run("tap Skill1", "wait 0.4");
        Assert.Equal("0", Count(1));
        Hero.Hit(300, null);
        // A 300 hit while the shield is up leaves hit points at 1000.
        Assert.Equal(1000, Hero.Hp);
        Assert.NotNull(Host.Find("Knight(Clone)/Shield"));
        Run("wait 10");
        // The charge is back within 10 s.
        Assert.Equal("1", Count(1));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void WizardStrikeDroppedOnTheWallShowsNoAndElsewhereMovesHimThere()
    {
        Battle(false, "HeroUsed", 1);
        // Dropped on the wall at 0 -3, the strike shows Effect0 and keeps its charge.
        Run("wait 10", "drag Skill1 0 -3");
        Assert.NotNull(Host.Find("Effect0(Clone)"));
        Assert.Equal("1", Count(1));
        var goblin = Goblin(-3, 1);
        Run("drag Skill1 -3 0.5", "wait 4");
        Assert.Equal("0", Count(1));
        // Dropped elsewhere, the charge is spent, the wizard ends within 0.1 of the drop point and
        // the nearby goblin dies.
        Assert.True(Vector2.Distance(Hero.transform.position, new Vector2(-3, 0.5f)) < 0.1f);
        Assert.False(goblin.isLife());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void WizardTeleportLandingWhenAnIdleActionIsDueStillStrikes()
    {
        Battle(false, "HeroUsed", 1);
        var animation = Hero.GetComponent<Character_Animation>();
        // Waits for an idle action to start, then steps 0.02 s at a time until it ends, so the
        // timing below counts from that end to within one step.
        Until(() => animation.currentAnimation == "action", 7);
        while (animation.currentAnimation == "action") Run("wait 0.02");
        // The next idle action is due 5 s after this one ended; the wizard lands at his point 0.4 s
        // after the drop and plays his teleport's end then.
        Run("wait 4.3", "drag Skill1 -3 -1", "wait 1");
        Assert.Equal("0", Count(1));
        Assert.True(Vector2.Distance(Hero.transform.position, new Vector2(-3, -1)) < 0.1f);
    }

    [Fact]
    public void FireHerosBlastHurtsAtOnceAtTheFirstSkillLevel()
    {
        Battle(false, "HeroUsed", 2);
        var goblin = Goblin(-3, 0.5f);
        Run("wait 10", "drag Skill1 -3 0.5", "wait 1");
        // Goblins start at 30, so any loss within a second of the drop shows the blast hurt at
        // once.
        Assert.True(goblin.Hp < 30);
    }

    [Fact]
    public void FireHeroSummonsTwoBearsThatGoAfterTwentySeconds()
    {
        Battle(false, "HeroUsed", 2);
        Run("wait 10", "drag Skill2 -3 0.5", "wait 1");
        // Two live bears one second after the drop, and none left active 20 s later.
        Assert.Equal(2, Object.FindObjectsOfType<soldier.Teddy_Control>().Count(t => t.isLife()));
        Run("wait 20");
        Assert.DoesNotContain(Object.FindObjectsOfType<soldier.Teddy_Control>(), t => t.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SummonedGunnerFightsAtItsLevelAndExpiresAfterItsLife()
    {
        Battle(false);
        // A copy of the summoned gunner template is switched on, then Init places it at -5 -2 at
        // level 2.
        var bomb = Object.Instantiate(Scenes.SummonedSoldier("SoldierBomb"));
        bomb.SetActive(true);
        bomb.GetComponent<soldier.SoldierBomb_Init>().Init(new Vector3(-5, -2, 0), 2);
        var goblin = Goblin(-4, -2);
        Until(() => !goblin.isLife(), 5);
        // Level 2 must give 450 maximum hit points.
        Assert.Equal(450, bomb.GetComponent<soldier.Soldier_Control>().MaxHp);
        Run("wait 40");
        // Gone within 40 s.
        Assert.False(bomb.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void MachinePetFollowsTheHeroAndItsSecondAttackPaysFifty()
    {
        Battle(false, "PetUsed", 2, "UnlockPetMachine", 1);
        var pet = Object.FindObjectOfType<pet.PetMachine_Attack>();
        // The pet starts half a unit right of the hero point at 2 0; after the stand point moves
        // to -3 1, it must reach the same offset.
        Assert.Equal(new Vector3(2.5f, 0, 0), pet.transform.position);
        // Both seeds are set to 0 through Host.Set; the test expects the attack that follows to
        // pay 50 gold.
        Host.Set(Host.Set(pet, "seedAttack1", 0), "seedAttack3", 0);
        Hero.GetComponent<IHero>().posStand = new Vector3(-3, 1, 1);
        Run("wait 5");
        Assert.True(Vector2.Distance(pet.transform.position, new Vector2(-2.5f, 1)) < 0.1f);
        int money = Play.Money;
        Goblin(-1.8f, 1);
        Run("wait 1");
        // A goblin 0.7 from the pet must yield exactly 50 more gold within a second, plus a Coin
        // under the pet.
        Assert.Equal(money + 50, Play.Money);
        Assert.NotNull(Host.Find("PetMachine(Clone)/Coin"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RunesOnTheCurrentBoardAddToTheHerosStats()
    {
        Battle(false, "RuneAttack1Board1", 3, "RuneDefense1Board1", 1, "RuneSkill1Board2", 1);
        Assert.Equal(65, Hero.heroData.damage);
        Assert.Equal(1100, Hero.MaxHp);
        Assert.Equal(5, Hero.heroData.timeReloadSkill1);
    }
}
