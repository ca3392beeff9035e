// The enemy kinds' own parts, and the units the maps hold: the stone (golden) bird on map 2, the dragon boss on map 3.
using System;
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;
using static Host;
using BodyType = DragonBoss_BodyManager.BodyType;

public static partial class Scenes
{
    /// <summary>The kinds after Goblin and Wolf in GamePlay_Control's list (EnemyData.index 2..9).</summary>
    static readonly string[] EnemyKinds = { "Healer", "Shield", "Locker", "Stealer", "OrangeDragon", "Clakals", "Kirra", "Spider" };

    /// <summary>An enemy kind's controller, receive, attack and wait parts, and its own parts and Spine animations.</summary>
    class Kind
    {
        /// <summary>
        /// The default controller, receive, attack and wait parts; each entry in Kinds replaces at
        /// most one of them and keeps the other three.
        /// </summary>
        public Type control = typeof(Enemy_Control), receive = typeof(Enemy_Receive), attack = typeof(Enemy_Attack), wait = typeof(Enemy_WaitAttack);
        /// <summary>
        /// The default build adds nothing, so a kind without its own build gets only the shared
        /// parts.
        /// </summary>
        public Action<GameObject, SkeletonData> build = (go, skeleton) => { };
    }

    /// <summary>
    /// Holds entries for seven of the eight names in EnemyKinds; "Spider" has none, so KindOf gives
    /// it the default parts and the no-op build.
    /// </summary>
    static readonly Dictionary<string, Kind> Kinds = new Dictionary<string, Kind>
    {
        { "Healer", new Kind { attack = typeof(EnemyHeal_Attack), build = (go, s) =>
        {
            // The heal animation is 0.5 s long, with its "heal" event at 0.25 s, halfway through;
            // the state and event names set just below must match these strings.
            s.AddAnimation("heal", 0.5f).AddEvent("heal", 0.25f);
            // GetComponent finds the EnemyHeal_Attack that this kind's attack type puts on the
            // object; it returns null if that part has not been added before build runs.
            var heal = Set(Set(Set(go.GetComponent<EnemyHeal_Attack>(), "stateAttack", "heal"), "stateIdle", "idle"), "eventAttack", "heal");
            // The healer's opponent mask is the Enemy layer, the same side it is on, so its heal
            // picks its targets among the enemies.
            Set(heal, "layerOpponent", EnemyLayer);
        } } },
        { "Shield", new Kind { receive = typeof(EnemyShield_Receive), build = (go, s) =>
        {
            // The slot is looked up by name, so the "shield" string given to slotShield must match
            // this AddSlot call.
            s.AddSlot("shield");
            Set(go.GetComponent<EnemyShield_Receive>(), "slotShield", "shield");
        } } },
        { "Locker", new Kind { control = typeof(EnemyLockTower_Control), build = (go, s) =>
        {
            // The lock animation is 1 s long and fires its "lock" event at 0.5 s.
            s.AddAnimation("lock", 1).AddEvent("lock", 0.5f);
            Set(Set(Add<Enemy_LockTower>(go), "stateLockTower", "lock"), "eventLockTower", "lock");
        } } },
        { "Stealer", new Kind { wait = typeof(EnemyStealer_WaitAttack), build = (go, s) =>
        {
            // FindAnimation needs a "die" animation already in s when build runs; the "bonus"
            // event is then placed 0.3 s into it.
            s.FindAnimation("die").AddEvent("bonus", 0.3f);
            var gift = Obj("GiftGems");
            Sprite(gift, "iconGem");
            Set(Add<EnemyStealer_GiftGems>(gift), "gemsText", Text(Obj("Gems", gift.transform, 0.4f, 0)));
            // bonusObjsSource takes a one-element array holding the gift prefab, which shows the
            // gem icon and its count text 0.4 to the right.
            Set(Set(Add<EnemyStealer_Bonus>(go), "eventBonus", "bonus"), "bonusObjsSource", new[] { Engine.MakePrefab(gift) });
        } } },
        { "OrangeDragon", new Kind { attack = typeof(EnemyOrangeDragon_Attack), build = (go, s) =>
        {
            var ball = Obj("FireBall");
            Sprite(ball, "fireBall");
            // The fireball moves at speed 6 and takes the bomb effect's index, cast from the Eff
            // enum to an int.
            Set(Set(Add<FireBall>(ball), "speed", 6f), "effIndex", (int)Eff.EffBomb);
            var attack = Set(go.GetComponent<EnemyOrangeDragon_Attack>(), "fireBallSource", Engine.MakePrefab(ball));
            // The fireball starts from a "Mouth" child placed at (0.4, 0.3) from the dragon's
            // origin.
            Set(attack, "posAttackFireBall", Obj("Mouth", go.transform, 0.4f, 0.3f).transform);
        } } },
        { "Clakals", new Kind { control = typeof(EnemySpawnChild_Control), build = (go, s) => Spawner<Clakals_SpawnChild>(go, s) } },
        { "Kirra", new Kind { control = typeof(EnemySpawnChild_Control), build = (go, s) =>
            Set(Spawner<Kirra_SpawnChild>(go, s), "positionSpawn", Obj("Belly", go.transform, 0, 0.2f).transform) } },
    };

    /// <summary>
    /// Unknown names get a fresh default Kind on each call, while listed names share their one
    /// dictionary instance.
    /// </summary>
    static Kind KindOf(string name)
    {
        Kind kind;
        return Kinds.TryGetValue(name, out kind) ? kind : new Kind();
    }

    /// <summary>Every 10 s the spawn animation's event releases 3 spiders.</summary>
    static T Spawner<T>(GameObject go, SkeletonData s) where T : Enemy_SpawnChild
    {
        // The spawn animation is 1 s long, with its "spawn" event at 0.5 s; Clakals and Kirra each
        // add this animation to their own skeleton data.
        s.AddAnimation("spawn", 1).AddEvent("spawn", 0.5f);
        var spawn = Set(Set(Set(Add<T>(go), "stateSpawn", "spawn"), "stateIdle", "idle"), "eventSpawn", "spawn");
        // Each release makes three units from the Spider EnemyData in Resources.
        return Set(Set(spawn, "countSpawn", 3), "enemyDataSpawn", Resources.Load<EnemyData>("Enemies/Spider"));
    }

    /// <summary>
    /// The two checks are independent: map 2 gets only the bird, map 3 only the boss, and any other
    /// map gets no units.
    /// </summary>
    static void MapUnits(int map, Transform parent)
    {
        if (map == 2) GoldenBird(parent);
        if (map == 3) DragonBoss(parent);
    }

    /// <summary>The blood bar over go at height y, with its display T.</summary>
    static T Blood<T>(GameObject go, float y) where T : Character_Display
    {
        // The background bar sits at height y over go, and the fill bar is its child at the
        // origin; the display component goes on go itself, not on the bar.
        var blood = Obj("Blood", go.transform, 0, y);
        Sprite(blood, "bloodBG");
        var bar = Obj("Bar", blood.transform);
        Sprite(bar, "blood");
        return Set(Set(Add<T>(go), "blood", blood), "bar", bar.transform);
    }

    /// <summary>
    /// The mask is computed again from the layer name on every read.
    /// </summary>
    static LayerMask Army { get { return LayerMask.GetMask("Army"); } }

    /// <summary>Asleep in the map until wave 2; then lasers at the army in range 3.</summary>
    static void GoldenBird(Transform map)
    {
        var go = Obj("GoldenBird", map, 5, -2);
        go.AddComponent<CircleCollider2D>().radius = 0.5f;
        Sprite(go, "goldenBird");
        // Each entry in the string reads as "name:length", with "@event:time" after it; for
        // example, "awake:1.5@bubble:0.2" is a 1.5 s awake animation with a bubble event at 0.2 s.
        Skeleton(go, "sleep:1 awake:1.5@bubble:0.2 idle:1 readyAttack:1 attack:0.6@attack:0.4 die:1");
        Set(Add<GoldenBird_Data>(go), "data", Resources.Load<CharacterData>("Bosses/GoldenBird"));
        Add<Character_Receive>(go);
        Set(Add<GoldenBird_Die>(go), "stateDie", "die");
        Blood<Character_Display>(go, 1);
        // Find("Blood") relies on the child that Blood created on the line before; if these two
        // lines swap, Find returns null and .gameObject throws.
        Set(Add<GoldenBird_Activation>(go), "blood", go.transform.Find("Blood").gameObject);
        Ranger(go);
        var laser = Obj("Laser");
        Sprite(laser, "laser");
        Set(Add<StraightMove>(laser), "speedMove", 12f);
        Add<Laser>(laser);
        var action = Add<GoldenBird_Action>(go);
        // Each field takes the state name with its first letter lowered, so "ReadyAttack" sets
        // stateReadyAttack to "readyAttack", matching the animations in the skeleton string.
        foreach (var state in new[] { "Awake", "Idle", "ReadyAttack", "Attack" }) Set(action, "state" + state, char.ToLower(state[0]) + state.Substring(1));
        Set(Set(Set(action, "eventAttack", "attack"), "rangerObj", go.transform), "layerOpponent", Army);
        // Lasers leave from an "Eye" child 0.5 above the bird and fly at speed 12.
        Set(Set(action, "posAttack", Obj("Eye", go.transform, 0, 0.5f).transform), "laserSource", Engine.MakePrefab(laser));
        var bubble = Obj("Bubble", go.transform, 0.8f, 1, 0, false);
        Sprite(bubble, "bubble");
        // The bubble's "stateAwake" and "eventBubble" refer to the awake animation and its bubble
        // event at 0.2 s.
        Set(Set(Set(Add<GoldenBird_CallBubble>(go), "stateAwake", "awake"), "eventBubble", "bubble"), "bubble", bubble);
        Add<GoldenBird_Control>(go);
        // The unit's initial idle state is "sleep", not "idle".
        Set(Add<CharacterInMap_Init>(go), "stateIdle", "sleep");
    }

    /// <summary>Hidden in the map; rises 30 s after wave 2 with its two legs and its centre (hittable once both legs are dead).</summary>
    static void DragonBoss(Transform map)
    {
        var go = Obj("DragonBoss", map, 6.5f, -1.5f);
        Sprite(go, "dragonBoss");
        // The up, die and three attack animations carry events; each of the three attack
        // animations fires "attack" at 0.5 s.
        var spine = Skeleton(go, "hide:1 up:2@up:1 idle:1 down:2 callChild:1 die:2@die:1 lossLeg:1 hit:0.5 attackLeftLeg:1@attack:0.5 attackRightLeg:1@attack:0.5 attackCenter:1.2@attack:0.5");
        var control = Add<DragonBoss_Control>(go);
        // The legs sit at x −1 and +1, and the centre at x 0; BossPart lifts the centre to y 0.8
        // and drops the legs to −0.6.
        var legLeft = BossPart(go, spine, control, "LegLeft", -1, BodyType.legLeft, "attackLeftLeg", "Bosses/DragonLeg");
        var legRight = BossPart(go, spine, control, "LegRight", 1, BodyType.legRight, "attackRightLeg", "Bosses/DragonLeg");
        var center = BossPart(go, spine, control, "Center", 0, BodyType.center, "attackCenter", "Bosses/DragonCenter");
        // This replaces the empty list that BossPart gave the centre, so only the centre's
        // activation waits on the two legs.
        Set(center.GetComponent<DragonBossBodyPart_Activation>(), "parts", new List<DragonBossBodyPart_Control> { legLeft, legRight });
        // The order left leg, right leg, centre is reused for bodyParts, the attack list and the
        // body manager's parts.
        var parts = new[] { legLeft, legRight, center };
        Set(Add<DragonBoss_Init>(go), "bodyParts", parts);
        var action = Add<DragonBoss_Action>(go);
        // The "Kill the boss!" text sits 2.5 above the boss, and EffUp at the boss's origin.
        Set(Set(action, "killBossObj", Text(Obj("KillBoss", go.transform, 0, 2.5f, 0, false), "Kill the boss!").gameObject), "effUp", Obj("EffUp", go.transform, 0, 0, 0, false));
        // The boss's spawns load the Goblin and Wolf EnemyData from Resources.
        Set(action, "enemyDataSpawns", new[] { "Goblin", "Wolf" }.Select(e => Resources.Load<EnemyData>("Enemies/" + e)).ToArray());
        Set(Set(Set(action, "legs", new[] { legLeft, legRight }), "center", center), "stateHide", "hide");
        Set(Set(Set(Set(Set(action, "stateUp", "up"), "stateIdle", "idle"), "stateDown", "down"), "stateCallChild", "callChild"), "eventUp", "up");
        // Each part's melee attack is cast to its base type so the list matches parts_Attack,
        // keeping the same order as parts.
        var attacks = parts.Select(p => (DragonBossBodyPart_Attack)p.GetComponent<DragonBossBodyPart_AttackMelee>()).ToList();
        Set(Set(Set(Add<DragonBoss_Attack>(go), "parts_Attack", attacks), "stateIdle", "idle"), "eventAttack", "attack");
        var body = Add<DragonBoss_BodyManager>(go);
        // Each field takes the skin name with its first letter lowered, so "DieBothLeg" sets
        // skinDieBothLeg to "dieBothLeg".
        foreach (var skin in new[] { "Normal", "DieLeftLeg", "DieRightLeg", "DieBothLeg" }) Set(body, "skin" + skin, char.ToLower(skin[0]) + skin.Substring(1));
        Set(Set(Set(Set(body, "stateLossLeg", "lossLeg"), "posLeftLeg", legLeft.transform), "posRightLeg", legRight.transform), "parts", parts);
        // The death effect sits 0.1 toward the camera from the boss's origin.
        Set(Set(Set(Add<DragonBoss_Die>(go), "stateDie", "die"), "eventDie", "die"), "dieEff", Obj("DieEff", go.transform, 0, 0, -0.1f, false));
        Add<DragonBoss_Sub>(go);
    }

    /// <summary>A part on the boss's skeleton: its own collider, blood bar, data and attack animation.</summary>
    static DragonBossBodyPart_Control BossPart(GameObject boss, SkeletonAnimation spine, DragonBoss_Control control, string name, float x, BodyType type, string stateAttack, string data)
    {
        // The centre is raised to 0.8, while both legs hang at −0.6.
        var go = Obj(name, boss.transform, x, type == BodyType.center ? 0.8f : -0.6f);
        // Each part is on the Enemy layer so that Army attackers hit it; the boss root's layer is
        // not set here.
        go.layer = LayerMask.NameToLayer("Enemy");
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        // All parts share the boss's one SkeletonAnimation, so a part's hit or attack state plays
        // on the whole boss skeleton.
        Set(Add<Character_Animation>(go), "skeletonAnimation", spine);
        Set(Add<DragonBossBodyPart_Data>(go), "data", Resources.Load<BossDragonData>(data));
        Set(Add<DragonBossBodyPart_Receive>(go), "stateHit", "hit");
        Set(Set(Add<DragonBossBodyPart_Die>(go), "dragonBoss_Control", control), "bodyType", type);
        Blood<DragonBossBodyPart_Display>(go, 0.7f);
        var attack = Set(Set(Add<DragonBossBodyPart_AttackMelee>(go), "dragonBoss_Control", control), "layerOpponent", Army);
        Set(attack, "stateAttack", stateAttack);
        // The list starts empty for every part; DragonBoss fills in only the centre's.
        Set(Add<DragonBossBodyPart_Activation>(go), "parts", new List<DragonBossBodyPart_Control>());
        Add<DragonBossBodyPart_Sub>(go);
        // The control is added last and returned, after all the parts it sits with.
        return Add<DragonBossBodyPart_Control>(go);
    }
}
