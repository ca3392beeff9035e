// The towers of the battle scene: the build bar (tower slots and hell fire) with GetObject, the tower plots, and the
// tower, projectile and soldier prefabs that the towers' data (Resources "<TypeTower>") names.
using System.Linq;
using getTower;
using Spine.Unity;
using tower;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>The build bar's tower slots by towerIndex (GameSetup.openTowers): slot name, kind.</summary>
    static readonly string[] Slots = { "Archer", "Soldier", "Wizart", "Cannon" };
    /// <summary>
    /// SlotTowers must stay parallel to Slots. The build bar loop pairs Slots[i] with SlotTowers[i]
    /// and passes i as towerIndex.
    /// </summary>
    static readonly TypeTower[] SlotTowers = { TypeTower.towerArcher, TypeTower.towerSoldier, TypeTower.towerWizart, TypeTower.towerCannon };

    /// <summary>GetObject and the build bar at the bottom: a slot per tower kind (icon, cost, lock, selection), then hell fire.</summary>
    static void BuildBar(Camera cam)
    {
        // The projectile prefabs are registered before any tower prefab is made.
        Projectiles();
        Resources.RegisterPrefab("TowerArcher", Tower<TowerShoot>("TowerArcher", TypeTower.towerArcher));
        Resources.RegisterPrefab("TowerCannon", Tower<TowerShoot>("TowerCannon", TypeTower.towerCannon));
        Resources.RegisterPrefab("TowerWizart", Tower<TowerWizart>("TowerWizart", TypeTower.towerWizart));
        // The barracks prefab is registered only after its soldier source and stand points are set
        // on its TowerSoldier.
        var barracks = Tower<TowerSoldier>("TowerSoldier", TypeTower.towerSoldier);
        Set(barracks.GetComponent<TowerSoldier>(), "soldierSource", Soldier());
        // There are three stand points: two at y 0.2 on either side (x ±0.4) and one at (0,
        // -0.25).
        Set(barracks.GetComponent<TowerSoldier>(), "posStands", new[] { new Vector3(-0.4f, 0.2f, 0), new Vector3(0.4f, 0.2f, 0), new Vector3(0, -0.25f, 0) });
        Resources.RegisterPrefab("TowerSoldier", barracks);

        Set(Add<GetObject>(Obj("GetObject")), "cameraView", cam);
        var bar = Obj("BuildBar", null, 0, -4.3f, -1);
        for (int i = 0; i < Slots.Length; i++)
        {
            // Slots are 1.5 units apart from x = -3 (-3, -1.5, 0, 1.5), and hell fire follows at
            // 3.5.
            var slot = Slot(Slots[i], bar.transform, -3 + 1.5f * i);
            var manager = Add<AdditionTowerManager>(slot);
            // Set returns the component, so the three fields are chained on one
            // AdditionTowerManager. The field name "TypeTower" is written as it stands.
            Set(Set(Set(manager, "towerIndex", i), "cameraView", cam), "TypeTower", SlotTowers[i]);
            // This lookup relies on Slot having made a child named "Selected".
            Set(manager, "selectedObj", slot.transform.Find("Selected").gameObject);
            Set(manager, "icon", Sprite(Obj("Icon", slot.transform), "icon"));
            Set(manager, "costText", Text(Obj("Cost", slot.transform, 0, -0.45f, -0.01f)));
            Set(manager, "lockObj", Sprite(Obj("Lock", slot.transform, 0, 0, -0.02f), "lock").gameObject);
        }
        var hellFire = Slot("HellFire", bar.transform, 3.5f);
        Sprite(hellFire, "iconHellFire");
        // The hell fire item is a root object, not a child of the bar, created with the false
        // flag. AdditionHellFire gets its ObjectSkillHero.
        var fire = Obj("HellFireItem", null, 0, 0, 0, false);
        Sprite(fire, "hellFire");
        var addition = Add<AdditionHellFire>(hellFire);
        Set(Set(addition, "cameraView", cam), "objHellFire", Add<ObjectSkillHero>(fire));
        Set(addition, "selectedObj", hellFire.transform.Find("Selected").gameObject);
        Set(addition, "reloadObj", Sprite(Obj("Reload", hellFire.transform, 0, 0, -0.02f), "reload").gameObject);
    }

    static GameObject Slot(string name, Transform bar, float x)
    {
        var slot = Obj(name, bar, x, 0);
        // Each slot has a 1.2 by 1.2 BoxCollider2D and the "slot" sprite, plus a "Selected" child
        // at z 0.01 made with the false flag.
        slot.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
        Sprite(slot, "slot");
        Sprite(Obj("Selected", slot.transform, 0, 0, 0.01f, false), "selected");
        return slot;
    }

    /// <summary>A plot of the map: its flag on the nearest point of a ground road, its hints and lock (TowerLand).</summary>
    static void TowerLand(GameObject plot, float[][] shape)
    {
        // Each row of shape is a road given as flat x, y pairs, and the last row is not searched.
        // The flag goes to the closest point on any segment of the searched roads. flag == at
        // means no point has been found yet, so the first segment is always taken. If nothing is
        // searched, the flag stays on the plot. Example: plot (1, 1) and segment (0, 0)–(2, 0)
        // give t = (1·2 + 1·0) / 4 = 0.5, point (1, 0), distance 1.
        Vector2 at = plot.transform.localPosition, flag = at;
        for (int r = 0; r < shape.Length - 1; r++)
            for (int i = 2; i < shape[r].Length; i += 2)
            {
                Vector2 a = new Vector2(shape[r][i - 2], shape[r][i - 1]), b = new Vector2(shape[r][i], shape[r][i + 1]);
                // t is the plot's projection onto the segment, clamped to 0–1 so the point stays
                // between a and b.
                float t = Mathf.Clamp01(((at.x - a.x) * (b.x - a.x) + (at.y - a.y) * (b.y - a.y)) / (b - a).sqrMagnitude);
                if (Vector2.Distance(at, a + (b - a) * t) < Vector2.Distance(at, flag) || flag == at) flag = a + (b - a) * t;
            }
        var land = Add<towerLand.TowerLand>(plot);
        // The flag is a child of the plot, so it is placed at the offset flag − at rather than at
        // the world point.
        Set(land, "flagSoldier", Sprite(Obj("Flag", plot.transform, flag.x - at.x, flag.y - at.y), "flag").transform);
        Set(land, "hintObj", Sprite(Obj("Hint", plot.transform, 0, 0, -0.01f, false), "hintBuild").gameObject);
        Set(land, "hintHellFireObj", Sprite(Obj("HintHellFire", plot.transform, 0, 0, -0.01f, false), "hintHellFire").gameObject);
        Set(land, "lockObj", Sprite(Obj("Lock", plot.transform, 0, 0.5f, -0.02f, false), "lockTower").gameObject);
    }

    /// <summary>A tower prefab: T on it with its kind, the TowerAddition the build bar drags, and the point it fires from.</summary>
    static GameObject Tower<T>(string name, TypeTower type) where T : Tower
    {
        var go = Obj(name);
        // The sprite name is the prefab name with its first letter lowered, for example
        // "TowerArcher" gives "towerArcher".
        Sprite(go, name.Substring(0, 1).ToLower() + name.Substring(1));
        var tower = Set(Add<T>(go), "typeTower", type);
        Add<TowerAddition>(go);
        // Only when the added T is a TowerShoot does the tower get the enemy layer and a "Fire"
        // point 0.8 units up.
        if (tower is TowerShoot) Set(Set(tower, "layerOpponent", EnemyLayer), "posFire", Obj("Fire", go.transform, 0, 0.8f).transform);
        return Engine.MakePrefab(go);
    }

    /// <summary>The projectiles the towers' levels name, each with its mover; wizard and arrow ones carry their ObjectID.</summary>
    static void Projectiles()
    {
        var arrow = Projectile<Arrow>("Arrow", "arrow");
        Set(Set(arrow, "spriteRenderer", arrow.GetComponent<SpriteRenderer>()), "states", Sprites("arrow", "arrowMiss"));
        // ArrowStraight gets a StraightMove at speed 8. The plain Arrow passes no speed, so it
        // gets none.
        var straight = Projectile<ArrowStraight>("ArrowStraight", "arrow", 8);
        Set(Set(straight, "icon", straight.GetComponent<SpriteRenderer>()), "states", Sprites("arrow", "arrowMiss"));
        Projectile<Cannon>("Cannon");
        Projectile<Bomb>("Bomb");
        Projectile<RocketTowerMain_Bomb>("RocketTowerMain_Bomb");
        var rocket = Projectile<RocketChase>("RocketChase");
        // The chasing rocket gets a ChaseMove with speed 6, rotation speed 5 and timeUp 0.3.
        Set(Set(Set(Add<ChaseMove>(rocket.gameObject), "speed", 6f), "speedRotate", 5f), "timeUp", 0.3f);
        Projectile<Laser>("Laser", "wizartLaser", 15);
        Set(Projectile<Ghost>("Ghost", "wizartGhost"), "speedMove", 4f);
        Projectile<FireBallHeroDevil>("FireBallHeroDevil", "wizartFireBall", 8);
        var lightning = Projectile<Lightning>("Lightning", "wizartLightning");
        var bolt = Controller("Lightning");
        // The lightning plays a 0.3-second "Bolt" state and fires OnEnd at its end.
        bolt.State("Bolt", 0.3f).Event(0.3f, "OnEnd");
        Animator(lightning.gameObject, bolt);
        var balloon = Projectile<BoomAirBalloon>("BoomAirBalloon", "wizartBalloon", 8);
        Set(balloon, "layerOpponent", EnemyLayer);
        Add<Effect>(balloon.gameObject);
        var fall = Controller("BoomAirBalloon");
        // The balloon falls for 1 second and then fires "Off".
        fall.State("Fall", 1).Event(1, "Off");
        Animator(balloon.gameObject, fall);
    }

    /// <summary>A projectile prefab registered by name; speed > 0 gives it a StraightMove at that speed (ParabolMove comes with those that require it).</summary>
    static T Projectile<T>(string name, string id = null, float speed = 0) where T : Component
    {
        var go = Obj(name);
        // The sprite name is the whole name lowered, for example "RocketChase" gives
        // "rocketchase".
        Sprite(go, name.ToLower());
        // Speeds passed here are 8 for ArrowStraight, FireBallHeroDevil and BoomAirBalloon, and 15
        // for Laser.
        if (speed > 0) Set(Add<StraightMove>(go), "speedMove", speed);
        // Only Bomb and RocketTowerMain_Bomb get a ParabolMove, and it is added before T itself.
        if (typeof(T) == typeof(Bomb) || typeof(T) == typeof(RocketTowerMain_Bomb)) Add<ParabolMove>(go);
        var projectile = Add<T>(go);
        // Only projectiles given an id carry an ObjectID. Those are the arrows and the wizard
        // projectiles.
        if (id != null) Set(Add<ObjectID>(go), "id", id);
        Resources.RegisterPrefab(name, Engine.MakePrefab(go));
        return projectile;
    }

    /// <summary>The barracks' melee soldier: Spine idle, run, attack and crit (events "hit", "crit"), strong, die; a skin per level.</summary>
    static GameObject Soldier()
    {
        var go = Obj("SoldierMelee");
        // The soldier goes on the "Army" layer with a 0.25-radius CircleCollider2D.
        go.layer = LayerMask.NameToLayer("Army");
        go.AddComponent<CircleCollider2D>().radius = 0.25f;
        // The spec lists states as name:duration separated by spaces, with "@event:time" suffixes.
        // For example, "crit:0.6@hit:0.3@crit:0.35" is a 0.6-second crit with "hit" at 0.3 and
        // "crit" at 0.35. The state and event names set on the components below must match these.
        var spine = Skeleton(go, "idle:1 run:0.6 attack:0.5@hit:0.3 crit:0.6@hit:0.3@crit:0.35 strong:0.5 strongIdle:1 die:0.5");
        Add<soldier.SoldierMelee_Control>(go);
        Add<soldier.SoldierMelee_Data>(go);
        var fly = Obj("OppFly", go.transform, 0, 0.6f, -0.01f, false);
        Add<Effect>(fly);
        Set(Add<soldier.SoldierMelee_Receive>(go), "oppFly", fly);
        Set(Add<CharacterOneHp_Die>(go), "stateDie", "die");
        Blood<Character_Display>(go, 0.6f);
        var display = Set(Add<soldier.Soldier_Display>(go), "skeletonAnimation", spine);
        // Enumerable.Range(1, 5) gives skins "level1" through "level5".
        Set(Set(display, "skins", Enumerable.Range(1, 5).Select(i => "level" + i).ToArray()), "selectedObj", Obj("Selected", go.transform, 0, -0.2f, 0.01f));
        var attack = Add<soldier.SoldierMelee_Attack>(go);
        Set(Set(Set(attack, "stateAttack", "attack"), "stateCritAttack", "crit"), "stateIdle", "idle");
        Set(Set(Set(attack, "eventAttack", "hit"), "eventCrit", "crit"), "layerOpponent", EnemyLayer);
        // The soldier only attacks opponents whose move type is walk.
        Set(attack, "listCanAttack", new[] { TypeCharacterMove.walk });
        Set(Set(Set(Add<soldier.SoldierMelee_Strong>(go), "stateStrong", "strong"), "stateStrongIdle", "strongIdle"), "stateIdle", "idle");
        Set(Set(Add<Army_Movement>(go), "stateRun", "run"), "stateIdle", "idle");
        Add<soldier.Soldier_Sub>(go);
        Sprite(go, "soldier");
        return Engine.MakePrefab(go);
    }
}
