// The scenes as their scene files would hold them: objects, the real components and their serialized fields.
using System.Linq;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>The first scene in the build; no code names it.</summary>
    public const string First = "Loading";

    /// <summary>Every clip name the code plays, one AudioPackClip asset each; music loops.</summary>
    static readonly string[] Music = { "StartMusic", "LoadingMusic", "IntroMusic1", "IntroMusic2" };
    /// <summary>
    /// Together with Music, this list is turned into one AudioPackClip per name in Persistent.
    /// </summary>
    static readonly string[] Sounds = {
        "ButtonClick", "BoardPet_UpgradePetFail", "BoardPet_UpgradePetSuccess", "BoardRune_SelectRune",
        "BoardSelectMap_ClickChooseLevel", "BoardSelectMap_ClickChooseLevelLock", "BoardShop_BuyGems",
        "BoardShop_BuyItem", "BoardShop_BuyItemFail", "BoardDailyGift_Claim", "BoardTower_SoundBoard", "BoardWin_Bonus", "BoardWin_Star",
        "BossDragon_Apear", "BossDragon_Die", "BossDragon_LossLeg", "BossDragon_Stun", "DarkSkull",
        "Enemies_StealGemDie", "Enemy_Heal", "Enemy_SpawnChild", "HeroFireSkill1", "HeroFireSkill2",
        "HeroKnight_Attack1", "HeroKnight_Attack2", "HeroKnight_Attack3", "HeroKnight_Intrinsic1", "HeroKnight_Skill1", "HeroKnight_Skill2",
        "HeroWizartNormalAttack", "HeroWizartSkill1", "Laser", "LoadingClose", "LoadingOpen", "PetDog_Attack1",
        "PetDog_Attack2", "PetDog_Attack3", "PetDragon_Attack1", "PetMachine_Attack2", "SoldierMelee_Voice1", "SoldierMelee_Voice2", "SoldierMelee_Voice3", "SoldierMelee_Voice4", "SoldierMelee_Voice5", "SoldierMelee_Voice6", "SoldierMelee_Voice7", "SoldierMelee_Voice8",
        "Soldier_Attack1", "Soldier_Attack2", "Soldier_Attack3", "Soldier_Gun1", "Soldier_Gun2", "Soldier_Gun3", "Soldier_PanHit1", "Soldier_PanHit2", "StoneBird_Awake", "TowerCannon_BombExplosive",
        "TowerCannon_RocketExplosive",
    };

    /// <summary>
    /// Each scene name is mapped to the method that builds it. The first scene goes through the
    /// First constant.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(First, BuildLoading);
        Engine.RegisterScene("GameData", BuildGameData);
        Engine.RegisterScene("GameStart", BuildGameStart);
        Engine.RegisterScene("GameMenu", BuildGameMenu);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
        Engine.RegisterScene("Intro", BuildIntro);
    }

    /// <summary>
    /// Loading does not call Common, so it has no event system or curtain.
    /// </summary>
    static void BuildLoading()
    {
        Camera();
        var manager = Add<GameStartLoadingManager>(Obj("GameStartLoadingManager"));
        var bar = Obj("LoadingBar", null, -4, -3);
        Sprite(bar, "loadingBar");
        // The bar starts with x scale 0, and its left side is placed at x -4.
        bar.transform.localScale = new Vector3(0, 1, 1);
        Set(manager, "loadingBar", bar);
    }

    /// <summary>Camera, the ButtonEventSystem and the loading curtain every scene has.</summary>
    static Camera Common()
    {
        var cam = Camera();
        EventSystem(cam);
        var manager = Add<LoadingManager>(Obj("LoadingManager"));
        var curtain = Obj("Curtain", manager.transform, 0, 0, -9, false);
        Sprite(curtain, "curtain");
        var clips = Controller("Curtain");
        // Opening lasts 0.5 seconds, with OnOpen at the start and OpenComplete at the end. Closing
        // calls Load halfway, at 0.25, and AllowLoadScene at 0.5.
        clips.State("Open", 0.5f).Event(0, "OnOpen").Event(0.5f, "OpenComplete");
        clips.State("Close", 0.5f).Event(0.25f, "Load").Event(0.5f, "AllowLoadScene");
        Animator(curtain, clips);
        Set(manager, "loadingScene", Add<LoadingScene>(curtain));
        return cam;
    }

    /// <summary>A yes/no dialog: its message and the Yes and No buttons.</summary>
    static BoardConfirm Confirm(Transform parent)
    {
        // The dialogs are stacked by z: confirm at -5, notice at -6 and processing at -7. All
        // three are made with the false flag.
        var board = Obj("BoardConfirm", parent, 0, 0, -5, false);
        Sprite(board, "boardConfirm");
        var confirm = Add<BoardConfirm>(board);
        Set(confirm, "messageText", Text(Obj("Message", board.transform, 0, 1)));
        Button("Yes", board.transform, -2, -2, 2, 1, confirm, "Yes");
        Button("No", board.transform, 2, -2, 2, 1, confirm, "No");
        return confirm;
    }

    static BoardNotice Notice(Transform parent)
    {
        var board = Obj("BoardNotice", parent, 0, 0, -6, false);
        Sprite(board, "boardNotice");
        var notice = Add<BoardNotice>(board);
        Set(notice, "describeText", Text(Obj("Describe", board.transform, 0, 1)));
        // Close calls SetActive(false) directly on the notice board's GameObject.
        Button("Close", board.transform, 0, -2, 2, 1, board, "SetActive", false);
        return notice;
    }

    static Board Processing(Transform parent)
    {
        var board = Obj("BoardProcessing", parent, 0, 0, -7, false);
        Text(board, "processing...");
        return Add<Board>(board);
    }

    /// <summary>The singletons that live across scenes; their first copy is in GameData.</summary>
    static void Persistent()
    {
        Add<SavePrefs>(Obj("SavePrefs"));
        var audio = Obj("AudioManager");
        var manager = Add<AudioManager>(audio);
        Set(manager, "soundSource", Add<AudioSource>(Obj("Sound", audio.transform)));
        Set(manager, "musicSource", Add<AudioSource>(Obj("Music", audio.transform)));
        // Music names come first, then sounds, so the packs are in that order. Loop is true only
        // for names found in Music.
        Set(manager, "audioPackClips", Music.Concat(Sounds).Select(name =>
        {
            var pack = ScriptableObject.CreateInstance<AudioPackClip>();
            // Each clip is a new AudioClip carrying only the name.
            pack.audioClip = new AudioClip { name = name };
            pack.loop = Music.Contains(name);
            return pack;
        }).ToArray());
        Add<FirebaseDatabaseManager>(Obj("FirebaseDatabaseManager"));
        Add<FirebaseStorageManager>(Obj("FirebaseStorageManager"));
        Add<FirebaseCloudMessageManager>(Obj("FirebaseCloudMessageManager"));
        Add<GameDebug>(Obj("GameDebug"));
        Set(Set(Add<GoogleMobileAdsScript>(Obj("GoogleMobileAdsScript")), "appId_Android", "app-id"), "rewardVideoID_Android", "rewarded-video");
        Set(Add<Ads.AdsUnity>(Obj("AdsUnity")), "gameId", "game-id");
        Add<FacebookScript>(Obj("FacebookScript"));
    }

    static void BuildGameData()
    {
        // GameData builds the shared camera and curtain first, then the persistent singletons,
        // then the debug tools.
        Common();
        Persistent();
        DebugTools();
        var manager = Add<GameData_Manager>(Obj("GameData"));
        var privacy = Obj("Privacy", null, 0, 0, -1);
        Sprite(privacy, "privacyPanel");
        var links = Add<Privacy>(privacy);
        Text(Obj("Title", privacy.transform, 0, 3), "Privacy policy and terms of use");
        Button("PrivacyPolicy", privacy.transform, -3, 0, 4, 1, links, "OpenLink1");
        Button("TermsOfUse", privacy.transform, 3, 0, 4, 1, links, "OpenLink2");
        Button("Accept", privacy.transform, 0, -3, 3, 1, manager, "ClickAccept");
        var loading = Obj("LoadingText", null, 0, -4, -1);
        Text(loading, "Loading...");
        var recover = Button("Recover", null, 7, -4, 2, 1, manager, "Recover");
        var avatar = Add<UIButton.ButtonAvatar>(recover);
        Set(avatar, "sprites", Sprites("recover", "recoverDisabled"));
        // Index 0 of the two sprites is "recover".
        avatar.SetSprite(0);
        Set(manager, "privacy", privacy);
        Set(manager, "loading", loading);
        // All three dialogs are built with a null parent, so they are root objects.
        Set(manager, "boardConfirm", Confirm(null));
        Set(manager, "boardNotice", Notice(null));
        Set(manager, "boardProcessing", Processing(null));
        Set(manager, "buttonRecover", recover);
        Set(manager, "maskRecoverButton", avatar);
    }

    static void BuildGameStart()
    {
        Common();
        var manager = Add<GameStart_Manager>(Obj("GameStart"));
        var title = Obj("Title", null, 0, 2);
        Sprite(title, "title");
        var clips = Controller("StartGame");
        // The title plays the 1-second "Idle" state, passed true, and the "Out" trigger switches
        // it to the 0.7-second "Out" state.
        clips.State("Idle", 1, null, true);
        clips.State("Out", 0.7f);
        clips.Trigger(null, "Out", "Out");
        var loading = Obj("LoadingText", null, 0, -4, -1);
        Text(loading, "Loading...");
        Button("Start", null, 0, -2, 4, 1.5f, manager, "StartGame");
        Text(Obj("Version", null, 7, -4.5f)).gameObject.AddComponent<VersionDisplay>();
        Set(manager, "loading", loading);
        Set(manager, "boardConfirm", Confirm(null));
        Set(manager, "startGameAnimator", Animator(title, clips));
    }

    /// <summary>The story panels: each step's clip clears the text; step9 plays DarkSkull and completes.</summary>
    static void BuildIntro()
    {
        Common();
        var intro = Obj("Intro");
        var clips = Controller("Intro");
        clips.State("step1", 1, null, true);
        // Steps 2 through 9 each call OnStep with their number at time 0. Step 1 has no OnStep
        // event. Step 9 also plays "DarkSkull", one of the Sounds names, at 0.5 and calls
        // OnComplete at 1.
        for (int step = 2; step <= 9; step++)
        {
            var state = clips.State("step" + step, 1).Event(0, "OnStep", step);
            if (step == 9) state.Event(0.5f, "DarkSkull").Event(1, "OnComplete");
        }
        var behaviour = Add<Intro>(intro);
        Set(behaviour, "anim", Animator(intro, clips));
        Set(behaviour, "text", Text(Obj("Story", intro.transform, 0, -3), "..."));
    }
}
