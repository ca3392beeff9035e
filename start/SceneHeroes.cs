// The heroes, pets and summoned units of the battle scene: their prefabs with Spine data (lengths, events), the skill
// buttons with their reload widgets, the objects the skills drag onto the map, and a wall on the map.
using System.Globalization;
using System.Linq;
using hero;
using pet;
using soldier;
using Spine.Unity;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// The Enemy mask, read again by name on each access, is what the heroes, pets and soldiers get
    /// as layerOpponent.
    /// </summary>
    static LayerMask EnemyLayer { get { return LayerMask.GetMask("Enemy"); } }
    static LayerMask WallLayer { get { return LayerMask.GetMask("Wall"); } }

    /// <summary>The heroes by TypeHero and the pets by TypePet for GamePlay_Control, the two skill buttons, a wall.</summary>
    static void BuildHeroes(GamePlay_Control play, Camera ui)
    {
        // The wall is a 1.5 × 0.8 box on the Wall layer at (0, −3); Fire's summon skill receives
        // the same layer's mask as layerWall.
        var wall = Obj("Wall", null, 0, -3);
        wall.layer = LayerMask.NameToLayer("Wall");
        wall.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.8f);
        Sprite(wall, "rock");
        // Each skill object's sprite is its whole name lowered, so "WizartSkill1" uses
        // "wizartskill1"; the prefab is registered under the unlowered name.
        foreach (var name in new[] { "WizartSkill1", "FireSkill1", "FireSkill2" })
        {
            var item = Obj(name);
            Sprite(item, name.ToLower());
            Add<ObjectSkillHero>(item);
            Resources.RegisterPrefab(name, Engine.MakePrefab(item));
        }
        Set(play, "heroSources", new[] { Knight(), Wizart(), Fire() });
        Set(play, "petSources", new[] { Pet<PetDog_Attack>("Dog"), Pet<PetDragon_Attack>("Dragon"), Pet<PetMachine_Attack>("Machine") });
        var bar = Obj("SkillBar", null, 0, -4.3f, -1);
        // The two buttons sit at x 6 and 7.5 on the skill bar, which is at y −4.3 and z −1.
        Set(play, "additionSkillHeroes", new[] { SkillButton(1, bar.transform, 6, ui), SkillButton(2, bar.transform, 7.5f, ui) });
    }

    /// <summary>A skill button: taken by GetObject (dragging the skill's object, if any) or tapped to cast at once; its charges and reload mask.</summary>
    static AdditionSkillHero SkillButton(int index, Transform bar, float x, Camera ui)
    {
        var go = Button("Skill" + index, bar, x, 0, 1.2f, 1.2f, null, null);
        Sprite(go, "skill" + index);
        var skill = Set(Set(Add<AdditionSkillHero>(go), "skillIndex", index), "cameraView", ui);
        OnTap(go.GetComponent<UIButton.ButtonEvent>(), skill, "UseSkill");
        // The z offsets stack the widgets: the selected mark at +0.01, the reload mask at −0.01,
        // and the count text at −0.02, in front of the mask.
        Set(skill, "selected", Sprite(Obj("Selected", go.transform, 0, 0, 0.01f), "selected").gameObject);
        var reload = Add<HeroUI_ReloadSkill>(go);
        Set(reload, "mask", Sprite(Obj("Reload", go.transform, 0, 0, -0.01f), "reload").transform);
        Set(reload, "countText", Text(Obj("Count", go.transform, 0.4f, -0.4f, -0.02f)));
        return Set(skill, "heroUI_ReloadSkill", reload);
    }

    /// <summary>Spine data from "name:length" entries, each with "@event:time" entries.</summary>
    static SkeletonAnimation Skeleton(GameObject go, string animations)
    {
        // Each call builds a fresh data asset, so no two units share animation lists.
        var data = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var skeleton = data.GetSkeletonData(true);
        // Entries must be split by single spaces, since an empty entry has no length and the parse
        // throws; for example, "attack:0.6@attack:0.3" yields an attack animation 0.6 s long with
        // an "attack" event at 0.3 s.
        foreach (var entry in animations.Split(' '))
        {
            var parts = entry.Split('@').Select(p => p.Split(':')).ToArray();
            // The invariant culture makes "0.6" read as six tenths whatever the machine's locale.
            var animation = skeleton.AddAnimation(parts[0][0], float.Parse(parts[0][1], CultureInfo.InvariantCulture));
            foreach (var e in parts.Skip(1)) animation.AddEvent(e[0], float.Parse(e[1], CultureInfo.InvariantCulture));
        }
        var spine = Add<SkeletonAnimation>(go);
        spine.skeletonDataAsset = data;
        // Character_Animation is pointed at the SkeletonAnimation just made; later code such as
        // Summoned finds that same component through GetComponent.
        Set(Add<Character_Animation>(go), "skeletonAnimation", spine);
        return spine;
    }

    /// <summary>What every unit on the player's side has: layer Army, body, Spine data, blood bar, death, receive part.</summary>
    static GameObject Unit(string name, string animations, bool receive = true)
    {
        var go = Obj(name);
        go.layer = LayerMask.NameToLayer("Army");
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        // The sprite name lowers only the first letter, so "PetDog" uses "petDog".
        Sprite(go, name.Substring(0, 1).ToLower() + name.Substring(1));
        // Every unit gets idle, run and die ahead of its own entries; Walk and CharacterOneHp_Die
        // refer to these names.
        Skeleton(go, "idle:1 run:0.6 die:0.5 " + animations);
        Blood<Character_Display>(go, 0.8f);
        Set(Add<CharacterOneHp_Die>(go), "stateDie", "die");
        // Heroes pass false because Hero adds Hero_Receive instead.
        if (receive) Add<Character_Receive>(go);
        return go;
    }

    static T Walk<T>(GameObject go) where T : Army_Movement { return Set(Set(Add<T>(go), "stateRun", "run"), "stateIdle", "idle"); }

    static GameObject Ranger(GameObject go)
    {
        // The range circle sits 0.1 behind the unit, at z +0.1.
        Set(Add<Character_ShowRanger>(go), "circle", Sprite(Obj("Ranger", go.transform, 0, 0, 0.1f, false), "ranger").gameObject);
        return go;
    }

    /// <summary>A hero: its control and skills, Hero_Data over Resources "TYPE/Level1", receive, heal, idle actions.</summary>
    static GameObject Hero<TControl>(TypeHero type, Hero_Skill skill1, Hero_Skill skill2) where TControl : Hero_Control
    {
        // Both skills must sit on the unit's own object, since the hero parts are added to
        // skill1's game object.
        var go = skill1.gameObject;
        Add<TControl>(go);
        var data = Set(Set(Add<Hero_Data>(go), "stateIdle", "idle"), "typeHero", type);
        // The single data level is loaded from the hero type's name plus "/Level1", for example
        // "Knight/Level1".
        Set(data, "data", new ArmyData[] { Resources.Load<HeroData>(type + "/Level1") });
        Set(data, "skillHero", new SkillHero { hero_Skill1 = skill1, hero_Skill2 = skill2 });
        foreach (var skill in new[] { skill1, skill2 })
        {
            // The effect objects are named EffSkill1 and EffSkill2 by which skill they belong to.
            var eff = Sprite(Obj("EffSkill" + (skill == skill1 ? 1 : 2), go.transform, 0, 0, -0.05f, false), "effSkill").gameObject;
            Set(skill, "effSkill", eff);
            Add<Effect>(eff);
        }
        Add<Hero_Receive>(go);
        // Only the Knight gets its own auto-heal; the other heroes share Hero_AutoHeal.
        if (type == TypeHero.Knight) Add<HeroKnight_AutoHeal>(go); else Add<Hero_AutoHeal>(go);
        Set(Set(Add<Hero_IdleAction>(go), "stateActions", new[] { "action" }), "stateIdle", "idle");
        Add<Hero_Sub>(go);
        // Ranger adds the range circle before the hero is turned into a prefab.
        return Engine.MakePrefab(Ranger(go));
    }

    static GameObject Knight()
    {
        var go = Unit("Knight", "action:1 attack1:0.6@attack:0.3 attack2:0.6@attack:0.3 spread:0.8@attack:0.4 intrinsic1:0.8@intrinsic1:0.4 skill1:0.6@skill:0.3 skill2:0.6@skill:0.3", false);
        // "spread" is both one of the random attack states and the state for the spread attack,
        // whose box collider is set below.
        var attack = Set(Set(Add<HeroKnight_Attack>(go), "stateAttacks", new[] { "attack1", "attack2", "spread" }), "stateIdle", "idle");
        Set(Set(Set(attack, "stateAttack_Intrinsic1", "intrinsic1"), "stateAttack_Spread", "spread"), "eventAttack", "attack");
        Set(Set(attack, "eventAttack_Intrinsic1", "intrinsic1"), "layerOpponent", EnemyLayer);
        var spread = Obj("Spread", go.transform, 0.6f, 0);
        // The spread attack's area is a 1.6 × 1 box centred 0.6 in front of the knight.
        spread.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1);
        Set(Set(attack, "colAttackSpread", spread.GetComponent<BoxCollider2D>()), "posAttackIntrinsic1", Obj("Blast", go.transform, 0.5f, 0).transform);
        Walk<Army_Movement>(go);
        // Skill 1 is the shield and skill 2 the aura; both fire the "skill" event at 0.3 s into
        // their 0.6 s animations.
        var shield = Set(Set(Add<HeroKnight_Skill1>(go), "stateSkill", "skill1"), "eventSkill", "skill");
        Set(shield, "effObj", Sprite(Obj("Shield", go.transform, 0, 0.3f, -0.06f, false), "shield").gameObject);
        var aura = Set(Set(Set(Add<HeroKnight_Skill2>(go), "stateSkill", "skill2"), "eventSkill", "skill"), "layerOpponent", EnemyLayer);
        Set(aura, "effObj", Sprite(Obj("Aura", go.transform, 0, 0, 0.05f, false), "aura").gameObject);
        return Hero<HeroKnight_Control>(TypeHero.Knight, shield, aura);
    }

    static GameObject Wizart()
    {
        var go = Unit("Wizart", "action:1 attack:0.8@attack:0.4 teleStart:0.4 teleEnd:0.4 teleEndAttack:0.5@attack:0.2 skill1:0.6@skill:0.3", false);
        var ball = Obj("FireBallHero");
        Sprite(ball, "fireBallHero");
        Set(Add<FireBall>(ball), "speed", 6f);
        var attack = Set(Set(Set(Add<HeroWizart_Attack>(go), "stateAttack", "attack"), "stateIdle", "idle"), "eventAttack", "attack");
        Set(Set(Set(attack, "weaponSource", Engine.MakePrefab(ball)), "positionAttack", Obj("Hand", go.transform, 0.3f, 0.5f).transform), "layerOpponent", EnemyLayer);
        // This writes layerOpponent through reflection on the Army_Attack type itself, reaching a
        // non-public instance field declared there; if GetField finds none, it returns null and
        // the call throws.
        typeof(Army_Attack).GetField("layerOpponent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attack, EnemyLayer);
        // The teleport states name the teleStart, teleEnd and teleEndAttack animations from the
        // Wizart's skeleton string.
        var move = Set(Set(Set(Walk<HeroWizart_Movement>(go), "stateTeleStart", "teleStart"), "stateTeleEnd", "teleEnd"), "stateTeleEndAttack", "teleEndAttack");
        Set(Set(move, "eventAttack", "attack"), "layerOpponent", EnemyLayer);
        var strike = Set(Set(Set(Add<HeroWizart_Skill1>(go), "stateSkill", "skill1"), "eventSkill", "skill"), "layerOpponent", EnemyLayer);
        // The Wizart's second skill is a plain Hero_Skill with no state or event of its own.
        return Hero<HeroWizart_Control>(TypeHero.Wizart, strike, Add<Hero_Skill>(go));
    }

    static GameObject Fire()
    {
        var go = Unit("Fire", "action:1 attack:0.6@attack:0.3 skill1:0.6@skill1:0.3 skill2:0.6@skill2:0.3", false);
        // The Fire hero uses the generic in-map attack with its one "attack" state.
        Set(Set(Set(Set(Add<ArmyInMap_Attack>(go), "stateAttacks", new[] { "attack" }), "stateIdle", "idle"), "eventAttack", "attack"), "layerOpponent", EnemyLayer);
        Walk<Army_Movement>(go);
        var blast = Set(Set(Set(Add<HeroFire_Skill1>(go), "stateSkill", "skill1"), "eventSkill", "skill1"), "layerOpponent", EnemyLayer);
        var summon = Set(Set(Set(Add<HeroFire_Skill2>(go), "stateSkill", "skill2"), "eventSkill", "skill2"), "layerOpponent", EnemyLayer);
        // The summon skill gets the Wall mask and the Teddy prefab it places.
        Set(Set(summon, "layerWall", WallLayer), "soldierSource", Teddy());
        var burst = Set(Add<HeroFire_SkillIntrinsic3>(go), "layerOpponent", EnemyLayer);
        Set(burst, "eff", Sprite(Obj("Burst", go.transform, 0, 0, -0.05f, false), "burst").gameObject);
        return Hero<HeroFire_Control>(TypeHero.Fire, blast, summon);
    }

    /// <summary>
    /// A fresh ArmyData asset is made from raw numbers, not loaded from Resources.
    /// </summary>
    static ArmyData UnitData(float hp, float damage, float ranger, float speed, float timeAttack, float check)
    {
        var data = ScriptableObject.CreateInstance<ArmyData>();
        data.maxHp = hp; data.damage = damage; data.ranger = ranger; data.speedMove = speed; data.timeAttack = timeAttack; data.distanceCheckAttack = check;
        return data;
    }

    /// <summary>A pet that follows its host (Pet_Host through PetMachine_Sub) and attacks with T: three attacks, weights 2 1 1.</summary>
    static GameObject Pet<T>(string name) where T : Pet_Attack
    {
        var go = Unit("Pet" + name, "attack1:0.6@attack:0.3 attack2:0.6@attack:0.3 attack3:0.6@attack:0.3");
        // Dog gets a range of 0.3 and the others 1.2; all pets share 500 hp, 20 damage, speed 1.5,
        // a 1 s attack time and a check distance of 2.
        Set(Add<Army_Data>(go), "data", new[] { UnitData(500, 20, name == "Dog" ? 0.3f : 1.2f, 1.5f, 1, 2) });
        Add<Pet_Data>(go);
        Set(Add<Pet_OnInit>(go), "stateIdle", "idle");
        Add<PetMachine_Control>(go);
        Add<Pet_Host>(go);
        var attack = Set(Set(Set(Add<T>(go), "stateAttack1", "attack1"), "stateAttack2", "attack2"), "stateAttack3", "attack3");
        Set(Set(Set(Set(attack, "stateIdle", "idle"), "eventAttack", "attack"), "layerOpponent", EnemyLayer), "seedAttack1", 2);
        Set(Set(attack, "seedAttack2", 1), "seedAttack3", 1);
        // The check is on the runtime type, so only the Machine pet gets the laser and the coin.
        if (attack is PetMachine_Attack)
        {
            var laser = Obj("PetLaser");
            Sprite(laser, "petLaser");
            Set(Add<StraightMove>(laser), "speedMove", 15f);
            Add<Laser>(laser);
            // The pet laser flies at 15, faster than the bird's 12, and starts from a "Gun" child
            // at (0.3, 0.4).
            Set(Set(attack, "posAttack", Obj("Gun", go.transform, 0.3f, 0.4f).transform), "laserSource", Engine.MakePrefab(laser));
            var coin = Obj("Coin", go.transform, 0, 1, -0.05f, false);
            Sprite(coin, "coin");
            Text(Obj("Gold", coin.transform, 0.3f, 0), "+50");
            // PopCoin goes on the pet, and its coin is the Effect on the "+50" coin child one unit
            // above.
            Set(attack, "popCoin", Set(Add<PopCoin>(go), "coin", Add<Effect>(coin)));
        }
        Walk<Army_Movement>(go);
        Add<PetMachine_Sub>(go);
        return Engine.MakePrefab(Ranger(go));
    }

    /// <summary>The fire hero's bear: placed by ArmyInMap_Init, 20 s of life (Teddy_Life), melee attack.</summary>
    static GameObject Teddy()
    {
        var go = Unit("Teddy", "attack:0.6@attack:0.3");
        // Summoned must follow Unit, because it looks up the SkeletonAnimation that Unit's
        // skeleton step added.
        Summoned(go);
        Add<Teddy_Control>(go);
        Set(Add<Teddy_Init>(go), "stateIdle", "idle");
        Add<Teddy_Life>(go);
        Set(Set(Set(Set(Add<ArmyInMap_Attack>(go), "stateAttacks", new[] { "attack" }), "stateIdle", "idle"), "eventAttack", "attack"), "layerOpponent", EnemyLayer);
        return Engine.MakePrefab(go);
    }

    static void Summoned(GameObject go)
    {
        // Two levels: level 1 has 300 hp and 15 damage, level 2 has 450 hp and 25; the skins below
        // match them by index.
        Set(Add<Soldier_Data>(go), "data", new[] { UnitData(300, 15, 0.3f, 1.5f, 1, 1.5f), UnitData(450, 25, 0.3f, 1.5f, 1, 1.5f) });
        var display = Set(Add<Soldier_Display>(go), "skeletonAnimation", go.GetComponent<SkeletonAnimation>());
        Set(Set(display, "skins", new[] { "level1", "level2" }), "selectedObj", Obj("Selected", go.transform, 0, -0.2f, 0.01f, false));
        Walk<Army_Movement>(go);
        Add<Soldier_Sub>(go);
    }

    /// <summary>The summoned soldiers SoldierBomb_Init places (40 s of life with a bar), inactive as a pool's source: "SoldierGirlDefense" (melee) or "SoldierBomb" (gun). No src code summons them.</summary>
    public static GameObject SummonedSoldier(string name)
    {
        var go = Unit(name, "init:0.4 attack:0.6@attack:0.3");
        // The object is deactivated before its parts are added, so Unity does not call their Awake
        // until the object is activated.
        go.SetActive(false);
        Summoned(go);
        Add<Soldier_Control>(go);
        Set(Add<SoldierBomb_Init>(go), "stateInit", "init");
        Set(Add<SoldierGirlDefense_Life>(go), "lifeObj", Sprite(Obj("Life", go.transform, 0, 0.9f), "life").gameObject);
        // The name "SoldierBomb" gets the gun attack with one stateAttack; any other name gets the
        // Girl Defense attack with a one-state list, and the cast gives the conditional a common
        // type.
        Army_Attack attack = name == "SoldierBomb" ? (Army_Attack)Set(Add<SoldierBomb_Attack>(go), "stateAttack", "attack") : Set(Add<SoldierGirlDefense_Attack>(go), "stateAttacks", new[] { "attack" });
        // Both attack kinds then share the idle state, the "attack" event at 0.3 s and the Enemy
        // mask.
        Set(Set(Set(attack, "stateIdle", "idle"), "eventAttack", "attack"), "layerOpponent", EnemyLayer);
        return Engine.MakePrefab(go);
    }
}
