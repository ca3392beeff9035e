// The battle scene "GamePlay": the maps and their roads, the HUD, the wave info, the boards, and the enemy prefabs.
using System.Linq;
using map;
using showInfoWave;
using Spine.Unity;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>The enemy kinds in GamePlay_Control's list, by EnemyData.index (Resources "Enemies/NAME").</summary>
    static readonly string[] Enemies = { "Goblin", "Wolf" };

    /// <summary>
    /// Builds the battle scene: the cameras first, since the button system gets them and the wave
    /// board follows the main one, then the map, effect and enemy prefabs, then the HUD and the
    /// boards, which all point at the one GamePlay_Control.
    /// </summary>
    static void BuildGamePlay()
    {
        var cam = Common();
        // The camera Common returns is tagged "main" for CameraManager; a second UI camera is
        // tagged "ui", and both go to the button system, UI camera first.
        Set(Add<CameraManager>(cam.gameObject), "tagCamera", "main");
        Add<mainCamera.Camera_Sub>(cam.gameObject);
        var ui = Camera("UI Camera", "Untagged", 1);
        Set(Add<CameraManager>(ui.gameObject), "tagCamera", "ui");
        Set(Object.FindObjectOfType<UIButton.ButtonEventSystem>(), "listCamera", new[] { ui, cam }.ToList());

        // Registers one prefab per Maps entry, Map1 to Map3, under the names the menu flags'
        // MapIndex values 1 to 3 refer to.
        for (int map = 1; map <= Maps.Length; map++) Resources.RegisterPrefab("Map" + map, Engine.MakePrefab(BuildMap(map)));
        var effects = Obj("CallEffect");
        // Effect prefabs Effect0 to Effect46 with sprites effect0 to effect46, so an index into
        // effects and the sprite number match.
        Set(Add<CallEffect>(effects), "effects", Enumerable.Range(0, 47).Select(i =>
        {
            var eff = Obj("Effect" + i);
            Sprite(eff, "effect" + i);
            return Engine.MakePrefab(eff);
        }).ToArray());

        var play = Add<GamePlay_Control>(Obj("GamePlay"));
        // The enemy prefabs are Enemies followed by EnemyKinds, in that order, so Goblin is 0 and
        // Wolf 1; this is the order EnemyData.index refers to, so inserting a name shifts every
        // later index.
        Set(play, "enemySources", Enemies.Concat(EnemyKinds).Select(Enemy).ToArray());
        var hud = Obj("HUD", null, 0, 0, -1);
        Sprite(Obj("Gold", hud.transform, -8, 4.5f), "iconGold");
        Set(play, "moneyText", Text(Obj("Money", hud.transform, -7, 4.5f)));
        Sprite(Obj("Heart", hud.transform, -5.5f, 4.5f), "iconHeart");
        Set(play, "healthyText", Text(Obj("Healthy", hud.transform, -4.5f, 4.5f)));
        Set(play, "waveText", Text(Obj("Wave", hud.transform, -2.5f, 4.5f)));
        // The time text starts hidden; the speed button starts out showing "x1".
        Set(play, "timeText", Text(Obj("Time", hud.transform, 0, 4.5f, 0, false)));
        var speed = Button("Speed", hud.transform, 6.5f, 4.5f, 1, 0.8f, play, "SwitchSpeed");
        Set(play, "speedText", Text(speed, "x1"));
        // The call-wave flag starts hidden at (-8, 0); GamePlay_Control gets it as buttonCallWave.
        var callWave = Button("CallWave", null, -8, 0, 1, 1, play, "CallWave");
        Sprite(callWave, "callWave");
        callWave.SetActive(false);
        Set(play, "buttonCallWave", callWave);
        Set(play, "infoWave", InfoWave(cam.transform));
        BuildBar(cam);
        BuildHeroes(play, ui);

        var settings = SettingsInGame();
        // Opening settings both activates the board and calls set_speedGame with 0; its Close,
        // found by the name SettingsInGame gives it, calls set_speedGame with 1, so renaming that
        // button makes Find return null here.
        var open = Button("Settings", hud.transform, 8, 4.5f, 1, 0.8f, settings, "SetActive", true);
        Sprite(open, "buttonSettings");
        OnTap(open.GetComponent<UIButton.ButtonEvent>(), play, "set_speedGame", 0f);
        OnTap(settings.transform.Find("Close").GetComponent<UIButton.ButtonEvent>(), play, "set_speedGame", 1f);
        // Win, lose and quest-end boards all start inactive at z -3 and go to GamePlay_Control;
        // the win and lose boards both call Replay and BackToMap on it.
        Set(play, "boardWin", Win(play));
        var lose = Obj("BoardLose", null, 0, 0, -3, false);
        Sprite(lose, "boardLose");
        Text(Obj("Title", lose.transform, 0, 2), "Defeat");
        Button("Replay", lose.transform, -2, -2, 2, 1, play, "Replay");
        Button("Map", lose.transform, 2, -2, 2, 1, play, "BackToMap");
        Set(play, "boardLose", lose);
        var quest = Obj("BoardQuestEnd", null, 0, 0, -3, false);
        Sprite(quest, "boardQuestEnd");
        var questEnd = Add<BoardQuestKillEnemies_EndGame>(quest);
        Set(questEnd, "textNotice", Text(Obj("Notice", quest.transform, 0, 1)));
        Button("Map", quest.transform, 0, -2, 2, 1, questEnd, "BackToMap");
        Set(play, "boardQuestKillEnemies_EndGame", questEnd);
    }

    /// <summary>Each map's ground roads (x y pairs, left to right) and tower plots; every map has the same fly road.</summary>
    static readonly float[][][] Maps = {
        new[] { new[] { -9f, 2, -4, 2, -1, -1, 4, -1, 9.5f, -1 }, new[] { -3f, 0.5f, 1, 0.5f, 5, -2.5f } },
        new[] { new[] { -9f, 3, -2, 3, 1, 0, 9.5f, 0 }, new[] { -9f, -3, -2, -3, 1, 0, 9.5f, 0 }, new[] { -2f, 1.5f, -2, -1.5f, 4, 1.2f } },
        new[] { new[] { -9f, -3, 3, -3, 3, 0, -3, 0, -3, 3, 9.5f, 3 }, new[] { 0f, -1.5f, 0, 1.5f, 6, 1.5f } },
    };

    /// <summary>A map object: its roads, tower plots and the hero's start point (Map_Control, Map_Sub).</summary>
    static GameObject BuildMap(int index)
    {
        // Maps is read with index - 1, so index is 1-based. Every entry but the last is a walk
        // road and the last is the tower plots, so map 2 gets Road0 and Road1 and plots TowerLand0
        // to TowerLand2.
        var shape = Maps[index - 1];
        var map = Obj("Map" + index);
        Sprite(map, "map" + index);
        var roads = Obj("Roads", map.transform);
        for (int i = 0; i < shape.Length - 1; i++) RoadObj(roads.transform, "Road" + i, TypeCharacterMove.walk, shape[i]);
        // The fly road is the same line at y 4 from x -9 to 9.5 on every map, added after the
        // ground roads.
        RoadObj(roads.transform, "RoadFly", TypeCharacterMove.fly, new[] { -9f, 4, 9.5f, 4 });
        float[] plots = shape[shape.Length - 1];
        // Plots are x y pairs: map 1's (-3, 0.5), (1, 0.5), (5, -2.5) become TowerLand0 to
        // TowerLand2, each on the TowerLand layer with a 1.2 by 0.8 collider.
        for (int i = 0; i < plots.Length; i += 2)
        {
            var plot = Obj("TowerLand" + i / 2, map.transform, plots[i], plots[i + 1]);
            plot.layer = LayerMask.NameToLayer("TowerLand");
            plot.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.8f);
            Sprite(plot, "towerLand");
            TowerLand(plot, shape);
        }
        MapUnits(index, map.transform);
        // Map_Control gets the Roads parent rather than each road, and the hero start at (2, 0) on
        // the map.
        var control = Add<Map_Control>(map);
        Set(control, "allRoad", roads);
        Set(control, "posInitHero", Obj("HeroStart", map.transform, 2, 0).transform);
        Add<Map_Sub>(map);
        return map;
    }

    static void RoadObj(Transform parent, string name, TypeCharacterMove type, float[] xy)
    {
        // Each x y pair becomes a child PointN in order, so map 1's ten-value first road gives
        // Point0 to Point4; an odd count would read past the end of xy.
        var road = Obj(name, parent);
        Set(Add<Road>(road), "type", type);
        for (int i = 0; i < xy.Length; i += 2) Obj("Point" + i / 2, road.transform, xy[i], xy[i + 1]);
    }

    /// <summary>The next wave's board beside the call-wave flag: an icon and count per enemy kind.</summary>
    static InfoWave_Control InfoWave(Transform cam)
    {
        // The board starts hidden at z -2; Sprite returns the renderer, which InfoWave_SetupBoard
        // uses as its board renderer, with offsets 1 and 0.7.
        var info = Obj("InfoWave", null, 0, 0, -2, false);
        Set(Add<InfoWave_SetupBoard>(info), "boardSpriteRenderer", Sprite(info, "boardInfoWave"));
        Set(info.GetComponent<InfoWave_SetupBoard>(), "offsetX", 1f);
        Set(info.GetComponent<InfoWave_SetupBoard>(), "offsetY", 0.7f);
        // ItemInfoEnemy becomes the item prefab InfoWave_SetupInfo copies under Items;
        // InfoWave_Follow is given the main camera's transform passed in.
        var item = Obj("ItemInfoEnemy");
        var itemInfo = Add<ItemInfoEnemy>(item);
        Set(itemInfo, "icon", Sprite(Obj("Icon", item.transform), "icon"));
        Set(itemInfo, "countText", Text(Obj("Count", item.transform, 0.3f, -0.2f)));
        var setup = Add<InfoWave_SetupInfo>(info);
        Set(setup, "itemInfoSource", Engine.MakePrefab(item));
        Set(setup, "allItemInfo", Obj("Items", info.transform).transform);
        Set(Add<InfoWave_Follow>(info), "posCam", cam);
        return Add<InfoWave_Control>(info);
    }

    /// <summary>The pause board (opening it pauses the battle, Close resumes): replay and home ask first; sound, music, contact.</summary>
    static GameObject SettingsInGame()
    {
        // Built by hand rather than with MenuBoard: it has the same full-area collider, but its
        // Close sits at (4, 3), and BuildGamePlay looks that button up by name. Its confirm board
        // is parented to it.
        var board = Obj("BoardSettingsInGame", null, 0, 0, -4, false);
        Sprite(board, "boardSettings");
        board.AddComponent<BoxCollider2D>().size = new Vector2(17.8f, 10);
        var settings = Add<BoardSettingsInGame>(board);
        Set(settings, "boardConfirm", Confirm(board.transform));
        var sound = Button("Sound", board.transform, -2, 1, 1.5f, 1, settings, "ChangeSound");
        var music = Button("Music", board.transform, 2, 1, 1.5f, 1, settings, "ChangeMusic");
        Set(settings, "muteSound", Sprite(Obj("MuteSound", sound.transform), "mute").gameObject);
        Set(settings, "muteMusic", Sprite(Obj("MuteMusic", music.transform), "mute").gameObject);
        Button("Replay", board.transform, -3, -1, 2, 1, settings, "Replay");
        Button("Home", board.transform, 0, -1, 2, 1, settings, "BackToMap");
        Button("Contact", board.transform, 3, -1, 2, 1, settings, "Contact");
        Button("Close", board.transform, 4, 3, 1, 1, board, "SetActive", false);
        return board;
    }

    /// <summary>The win board: its clip resets the stars, shows them, then the rewards; the chest plays the ad states.</summary>
    static BoardWin Win(GamePlay_Control play)
    {
        // The Open clip has length 1 and fires ResetStar at 0, ShowStar at 0.3 and ShowReward at
        // 0.5.
        var board = Obj("BoardWin", null, 0, 0, -3, false);
        Sprite(board, "boardWin");
        var win = Add<BoardWin>(board);
        var clips = Controller("BoardWin");
        clips.State("Open", 1).Event(0, "ResetStar").Event(0.3f, "ShowStar").Event(0.5f, "ShowReward");
        // Unscaled time keeps the clip running whatever Time.timeScale is.
        Animator(board, clips).updateMode = AnimatorUpdateMode.UnscaledTime;
        // Stars at x -1, 0 and 1 on y 2, their backgrounds at the same spots but z 0.01; the star
        // sprites come in the order easy, normal, hard.
        var stars = Enumerable.Range(0, 3).Select(i => Obj("Star" + i, board.transform, i - 1, 2)).ToArray();
        Set(win, "stars", stars);
        Set(win, "starRender", stars.Select(s => Sprite(s, "star")).ToArray());
        Set(win, "starBGRender", Enumerable.Range(0, 3).Select(i => Sprite(Obj("StarBG" + i, board.transform, i - 1, 2, 0.01f), "starBG")).ToArray());
        Set(win, "starSpr", Sprites("starEasy", "starNormal", "starHard"));
        Set(win, "starBGSpr", Sprites("starBGEasy", "starBGNormal", "starBGHard"));
        Set(win, "iconItem", Sprite(Obj("Item", board.transform, -2, 0), "item"));
        Set(win, "textCountItem", Text(Obj("CountItem", board.transform, -2, -0.6f)));
        Set(win, "iconItemVideo", Sprite(Obj("ItemVideo", board.transform, 2, 0), "item"));
        Set(win, "textCountItemVideo", Text(Obj("CountItemVideo", board.transform, 2, -0.6f)));
        Sprite(Obj("Gem", board.transform, 0, 0), "iconGem");
        Set(win, "textCountGems", Text(Obj("CountGems", board.transform, 0, -0.6f)));
        Set(win, "bonusRewardObj", Sprite(Obj("BonusReward", board.transform, 2, 0.8f, 0, false), "bonusReward").gameObject);
        Set(win, "lockRewardObj", Sprite(Obj("LockReward", board.transform, 2, 0.8f), "lock").gameObject);
        Set(win, "mask", Sprite(Obj("Mask", board.transform, 0, 0, -0.5f, false), "mask").gameObject);
        var chest = Button("Chest", board.transform, 4, 0, 1.5f, 1.5f, win, "GetBonusAds");
        // The chest's skeleton data is made in code with four animations of 0.5, whose names match
        // the four states given to GiftBoxAnimation below.
        var data = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var skeleton = data.GetSkeletonData(true);
        foreach (var state in new[] { "open", "openAds", "idleAds", "closeAds" }) skeleton.AddAnimation(state, 0.5f);
        var spine = Add<SkeletonAnimation>(chest);
        spine.skeletonDataAsset = data;
        var coffer = Add<GiftBoxAnimation>(chest);
        // Each Set returns the component it got, so the nested calls set all five fields on the
        // one GiftBoxAnimation.
        Set(Set(Set(Set(Set(coffer, "skeletonAnimation", spine), "stateOpen", "open"), "stateOpenAds", "openAds"), "stateIdleAds", "idleAds"), "stateCloseAds", "closeAds");
        Set(win, "coffer", coffer);
        Button("Share", board.transform, -4, -2.5f, 1.5f, 1, win, "ShareScreenShot");
        Button("Replay", board.transform, 0, -2.5f, 1.5f, 1, play, "Replay");
        Button("Map", board.transform, 4, -2.5f, 1.5f, 1, play, "BackToMap");
        return win;
    }

    /// <summary>An enemy prefab: Spine idle, run, attack (event "attack") and die; a blood bar; its EnemyData from Resources; its kind's parts.</summary>
    static GameObject Enemy(string name)
    {
        // KindOf supplies the kind's component types (control, receive, attack, wait) and a build
        // step run on the finished skeleton data.
        var kind = KindOf(name);
        var go = Obj(name);
        go.layer = LayerMask.NameToLayer("Enemy");
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        // Idle, run, attack and die; the attack carries the event "attack" that
        // eventAttackOpponent names below.
        var skeleton = Skeleton(go, "idle:1 run:0.8 attack:1@attack:0.5 die:1").skeletonDataAsset.GetSkeletonData(true);
        // The cast needs kind.control to be an Enemy_Control type; otherwise it throws.
        var control = (Enemy_Control)go.AddComponent(kind.control);
        Set(Set(control, "stateRun", "run"), "stateIdle", "idle");
        Set(control, "centerBody", Obj("Center", go.transform, 0, 0.3f).transform);
        // The data comes from Resources at "Enemies/" plus the name, so each name in Enemies and
        // EnemyKinds needs a matching asset.
        Set(Add<Enemy_Data>(go), "data", Resources.Load<EnemyData>("Enemies/" + name));
        go.AddComponent(kind.receive);
        Set(Add<CharacterOneHp_Die>(go), "stateDie", "die");
        Blood<Character_Display>(go, 0.8f);
        // The attack component targets the Army layer, while this object is on the Enemy layer.
        Set(Set(Set(go.AddComponent(kind.attack), "stateAttackOpponent", "attack"), "eventAttackOpponent", "attack"), "layerOpponent", Army);
        go.AddComponent(kind.wait);
        Add<Enemy_Sub>(go);
        kind.build(go, skeleton);
        Sprite(go, name.ToLower());
        return Engine.MakePrefab(go);
    }
}
