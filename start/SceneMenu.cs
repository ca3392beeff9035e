// The "GameMenu" scene: world map with its flags, the header, the boards and their buttons.
using language;
using TMPro;
using UIButton;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// Builds the whole menu scene in one pass, so the order of steps matters. The shared confirm,
    /// notice, processing and national boards and the crest prefabs come first because several
    /// boards take them as arguments. Every board exists before the header buttons and Set calls
    /// that point at it. The settings board is made early as a bare MenuBoard so the header can
    /// open it, and only gets its BoardSettings component and contents at the end.
    /// </summary>
    static void BuildGameMenu()
    {
        Common();
        // The Menu object carries MenuManager, whose gemsText is filled from the header below, and
        // Menu_BoardManager, which collects the boards and is what the map flags and the shop
        // button call into.
        var menu = Obj("Menu");
        var gems = Add<MenuManager>(menu);
        var boards = Add<Menu_BoardManager>(menu);
        // These three are built once and handed to several boards, so one confirm, one notice and
        // one processing board serve the whole menu; where this passes null, the in-game settings
        // in ScenePlay passes its own transform.
        var confirm = Confirm(null);
        var notice = Notice(null);
        var processing = Processing(null);
        var national = BoardNational();
        // Four crest prefabs, crest0 to crest3; the same array goes to every Crest made in this
        // scene (the header exp bar, both profile boards through ProfileScene, and the VIP
        // notice), so a change to it reaches all of them.
        var crests = new GameObject[4];
        for (int i = 0; i < crests.Length; i++)
        {
            // Each crest is made a prefab rather than left as a scene object, so Armorial is given
            // prefabs, not live instances.
            crests[i] = Engine.MakePrefab(new GameObject("Crest" + i));
            Sprite(crests[i], "crest" + i);
        }

        // boards (closed)
        var selectMap = BoardSelectMap();
        var quest = BoardQuest(notice);
        var killEnemies = BoardQuestKillEnemies();
        var profile = BoardProfile(national, crests, confirm, notice, processing);
        var other = BoardProfileOther(national, crests);
        var shop = BoardShop(notice);
        // The settings board is a plain MenuBoard at this point; its BoardSettings component and
        // buttons are added at the end, after the header button that activates it exists.
        var settings = MenuBoard("BoardSettings", -2);
        var language = BoardLanguage(confirm);
        var feedback = BoardNoticeFeedback();
        // CheckPopBoardNoticeVip lives on the Menu object and receives the VIP notice board, which
        // is built with the shared crests.
        Set(Add<CheckPopBoardNoticeVip>(menu), "boardNoticeVip", BoardNoticeVip(crests));
        // BoardSelectMap returns the GameObject, so the manager's field is filled with its
        // BoardSelectMap_Control component; the other three builders already return the component.
        Set(boards, "boardSelectMap", selectMap.GetComponent<BoardSelectMap_Control>());
        Set(boards, "boardQuest", quest);
        Set(boards, "boardQuestKillEnemies", killEnemies);
        Set(boards, "boardShop", shop);

        // world map: the road through the flags, dotted up to the map reached
        Sprite(Obj("WorldMap", null, 0, 0, 1), "worldMap");
        // The flags are created as children of this Road object, at the same z of 1 as the world
        // map; CreatePoint copies the Point prefab with a distance setting of 1.
        var road = Obj("Road", null, 0, 0, 1);
        Set(Add<GeneratePoint>(road), "jump", 0.25f);
        var dots = Add<CreatePoint>(road);
        var dot = Engine.MakePrefab(new GameObject("Point"));
        Sprite(dot, "point");
        Set(dots, "pointObjSource", dot);
        Set(dots, "distance", 1f);
        // Flag positions by map: Map1 at (-6, -3), Map2 at (0, -1), Map3 at (6, 2), read with
        // index map - 1.
        float[] flagX = { -6, 0, 6 }, flagY = { -3, -1, 2 };
        // MapIndex runs 1 to 3, matching the Map1 to Map3 prefabs BuildGamePlay registers from its
        // three-entry Maps table; a flag added here without a map there has no prefab of that
        // name.
        for (int map = 1; map <= 3; map++)
        {
            // Button is given no target here; the tap goes through OnTap below so the flag's own
            // TargetMap_Control can be passed as the argument to SelectMap.
            var flag = Button("Map" + map, road.transform, flagX[map - 1], flagY[map - 1], 1, 1.2f, null, null);
            Sprite(flag, "flag");
            Add<TargetMap_Control>(flag).MapIndex = map;
            OnTap(flag.GetComponent<ButtonEvent>(), boards, "SelectMap", flag.GetComponent<TargetMap_Control>());
        }
        // The kill-enemies quest flag is not under Road, and it calls SelectMap on the
        // kill-enemies board rather than on the board manager.
        var questFlag = Button("QuestFlag1", null, -4, -4, 1, 1, null, null);
        Sprite(questFlag, "questFlag");
        Add<TargetMap_QuestKillEnemies>(questFlag).MapIndex = 1;
        OnTap(questFlag.GetComponent<ButtonEvent>(), killEnemies, "SelectMap", questFlag.GetComponent<TargetMap_QuestKillEnemies>());

        // header
        var header = Obj("Header", null, 0, 4.3f, -0.5f);
        // The profile button, leftmost in the header at x -7.5, opens the profile board through
        // ShowBoard; the ProfileDisplay on it and the profile's profileDisplay field point at each
        // other, and the display uses the shared national board.
        var profileButton = Button("Profile", header.transform, -7.5f, 0, 2.5f, 1, profile, "ShowBoard");
        var display = Add<ProfileDisplay>(profileButton);
        Set(display, "icon", Sprite(Obj("Flag", profileButton.transform, -1, 0), "flagDefault"));
        Set(display, "nameText", Text(Obj("Name", profileButton.transform, 0.5f, 0)));
        Set(display, "boardNational", national);
        Set(profile, "profileDisplay", display);
        var gemIcon = Obj("Gems", header.transform, -4.5f, 0);
        Sprite(gemIcon, "gem");
        Set(gems, "gemsText", Text(Obj("Count", gemIcon.transform, 0.8f, 0)));
        // The gem icon's transform is the kill-enemies board's end point; its start point is the
        // reward object set inside BoardQuestKillEnemies.
        Set(killEnemies, "end", gemIcon.transform);
        Add<ExpPlayerCatchEvent>(ExpBar(header.transform, -1.5f, crests).gameObject);
        // These three builders, in SceneProfile.cs, make their own header buttons, at x 2.5 for
        // hero, 1 for rank and 4 for pet, between the exp bar and the shop button.
        var hero = BoardHero(header.transform);
        var rank = BoardRank(header.transform, other);
        var pet = BoardPet(header.transform, shop);
        // The shop is opened through Menu_BoardManager.OpenBoardShop rather than by activating the
        // board directly.
        Button("ButtonShop", header.transform, 5.5f, 0, 1.2f, 1, boards, "OpenBoardShop");
        // The quest button carries two handlers: Button's own SetActive(true) on the quest board,
        // and OnOpenBoardQuest added by OnTap.
        var questButton = Button("ButtonQuest", header.transform, 7, 0, 1.2f, 1, quest.gameObject, "SetActive", true);
        OnTap(questButton.GetComponent<ButtonEvent>(), quest, "OnOpenBoardQuest");
        // This red dot on the header button is the board's noticeObj; the quest page has a second
        // one on its tab.
        Set(quest, "noticeObj", Sprite(Obj("Notice", questButton.transform, 0.4f, 0.4f), "redDot").gameObject);
        Button("ButtonSettings", header.transform, 8.3f, 0, 1.2f, 1, settings, "SetActive", true);
        Set(boards, "boardPet", pet);
        Set(boards, "boardHero", hero);
        // The profile board can sit in a BoardProfileOther array because BoardProfile derives from
        // BoardProfileOther, which is also why ProfileScene accepts either.
        Set(boards, "boardProfiles", new BoardProfileOther[] { profile, other });
        Set(boards, "boardNational", national);
        Set(boards, "boardRank", rank);

        // settings
        var board = Add<BoardSettings>(settings);
        var t = settings.transform;
        Label(Obj("Title", t, 0, 3.5f), "settings");
        // Mute returns the overlay it creates, not the button, so muteSound and muteMusic hold the
        // mute icons under the Sound and Music buttons.
        Set(board, "muteSound", Mute(Label(Button("Sound", t, -4, 2, 2, 1, board, "ChangeSound"), "sound")));
        Set(board, "muteMusic", Mute(Label(Button("Music", t, -1.5f, 2, 2, 1, board, "ChangeMusic"), "music")));
        // Facebook uses a fixed text instead of a Label, so it has no LanguageText and reads the
        // same in every language.
        Text(Button("Facebook", t, 1, 2, 2, 1, board, "GoToFacebook"), "Facebook");
        Label(Button("Rate", t, -4, 0, 2, 1, board, "Rate"), "rate");
        Label(Button("MoreGames", t, -1.5f, 0, 2, 1, board, "GoToMoregame"), "moreGames");
        Label(Button("Contact", t, 1, 0, 2, 1, board, "Contact"), "contact");
        Label(Button("Language", t, -4, -2, 2, 1, board, "GoToLanguage"), "language");
        Label(Button("Backup", t, -1.5f, -2, 2, 1, board, "GoToBackup"), "backup");
        // The settings board reaches the shared confirm and processing boards, the profile board,
        // and the language and feedback boards built above.
        Set(board, "boardConfirm", confirm);
        Set(board, "boardProccessing", processing);
        Set(board, "boardProfile", profile);
        Set(board, "boardLanguage", language);
        Set(board, "boardNoticeFeedback", feedback);
    }

    /// <summary>A closed board: its sprite, a collider that keeps taps off what is behind, and a Close button.</summary>
    static GameObject MenuBoard(string name, float z, bool close = true)
    {
        // The board starts inactive, as every board made here does; its sprite name is the board
        // name with the first letter lowered, so "BoardSettings" uses "boardSettings". An empty
        // name would throw on name[0].
        var board = Obj(name, null, 0, 0, z, false);
        Sprite(board, char.ToLower(name[0]) + name.Substring(1));
        // The collider covers the whole board area, 17.8 by 10, so taps land on the board rather
        // than on what lies behind it.
        board.AddComponent<BoxCollider2D>().size = new Vector2(17.8f, 10);
        // Close sits top right at (7.8, 4.2) and deactivates the board; a builder passes close =
        // false when its board must close through its own component, as BoardQuestKillEnemies
        // does.
        if (close) Button("Close", board.transform, 7.8f, 4.2f, 1, 1, board, "SetActive", false);
        return board;
    }

    /// <summary>A text whose LanguageText shows the key's text in the chosen language.</summary>
    static GameObject Label(GameObject go, string key)
    {
        // Returns the same object it was given, so it can wrap a Button(...) call and still hand
        // the button on.
        Text(go);
        Set(Add<LanguageText>(go), "key", key);
        return go;
    }

    static GameObject Mute(GameObject button)
    {
        // A mute icon offset to the upper right of the button at (0.8, 0.3); callers get the icon
        // back and store it as the object to toggle.
        var mute = Obj("Mute", button.transform, 0.8f, 0.3f);
        Sprite(mute, "mute");
        return mute;
    }

    /// <summary>A crest that shows one of the crest prefabs by level.</summary>
    static Armorial Crest(Transform parent, float x, float y, GameObject[] crests)
    {
        // GameObjectRenderer sits beside Armorial; Set returns the Armorial it was given, which is
        // how the result is typed.
        var go = Obj("Crest", parent, x, y);
        Add<GameObjectRenderer>(go);
        return Set(Add<Armorial>(go), "armorials", crests);
    }

    /// <summary>The player's exp bar: "exp/next", the bar and the crest of the level.</summary>
    static ExpPlayer ExpBar(Transform parent, float x, GameObject[] crests)
    {
        // Bar and count share the spot (0.5, 0), the count at z -0.1 so the two don't share a
        // depth; the crest is on the left at x -0.8.
        var go = Obj("Exp", parent, x, 0);
        var exp = Add<ExpPlayer>(go);
        Set(exp, "progressBar", Sprite(Obj("Bar", go.transform, 0.5f, 0), "expBar").gameObject);
        Set(exp, "countExpText", Text(Obj("Count", go.transform, 0.5f, 0, -0.1f)));
        Set(exp, "armorial", Crest(go.transform, -0.8f, 0, crests));
        return exp;
    }

    static GameObject BoardSelectMap()
    {
        // Three components share this board: Control is what Menu_BoardManager holds, Setup holds
        // the display fields, and Handle holds the play and tactics actions.
        var board = MenuBoard("BoardSelectMap", -2);
        var t = board.transform;
        Add<BoardSelectMap_Control>(board);
        var setup = Add<BoardSelectMap_Setup>(board);
        Set(Add<BoardSelectMap_Handle>(board), "boardTacticsRoom", BoardTacticsRoom());
        Set(setup, "mapPreview", Sprite(Obj("Preview", t, -4, 0.5f), "mapPreview"));
        Set(setup, "titleText", Text(Obj("Title", t, 0, 3.5f)));
        var description = Obj("Description", t, 3.5f, -1.5f);
        var clips = Controller("Description");
        // The description has two clips: Idle of length 1, and LiftOut of 0.5, which goes on to
        // Idle.
        clips.State("Idle", 1, null, true);
        clips.State("LiftOut", 0.5f, "Idle");
        Animator(description, clips);
        Set(setup, "descriptionText", Text(description));
        // keys gives both the label key and the button name, so "veryHard" becomes button
        // "VeryHard"; the buttons go at x 1.5, 3.5 and 5.5 and call set_level with 1, 2 and 3.
        string[] keys = { "normal", "hard", "veryHard" };
        var locks = new GameObject[3];
        var stars = new GameObject[3];
        var buttons = new ButtonAvatar[3];
        for (int i = 0; i < 3; i++)
        {
            var button = Label(Button(keys[i].Substring(0, 1).ToUpper() + keys[i].Substring(1), t, 1.5f + 2 * i, 1.5f, 1.8f, 0.8f, setup, "set_level", i + 1), keys[i]);
            Sprite(button, "levelButton");
            buttons[i] = Set(Add<ButtonAvatar>(button), "sprites", Sprites("levelButton", "levelButtonSelected"));
            // Each level gets a hidden lock on its button and a hidden group of three stars at
            // (3.5, 0.3), the stars at x -1, 0 and 1; all three groups share one spot.
            locks[i] = Sprite(Obj("Lock", button.transform, 0.7f, 0.2f, -0.1f, false), "lock").gameObject;
            stars[i] = Obj("Stars" + (i + 1), t, 3.5f, 0.3f, 0, false);
            var shown = new GameObject[3];
            for (int s = 0; s < 3; s++) shown[s] = Sprite(Obj("Star" + (s + 1), stars[i].transform, s - 1, 0, 0, false), "star").gameObject;
            Set(Add<BoardSelectMap_StarSetup>(stars[i]), "stars", shown);
        }
        // lockLevels, starLevel and iconButtonSelectLevel are parallel, index 0 for normal through
        // 2 for very hard.
        Set(setup, "lockLevels", locks);
        Set(setup, "starLevel", stars);
        Set(setup, "iconButtonSelectLevel", buttons);
        Label(Button("Play", t, 5, -3.5f, 2, 1, board.GetComponent<BoardSelectMap_Handle>(), "PlayGame"), "play");
        // The Comment button is labelled with the "tactics" key and calls Handle.Comment; Handle
        // was given the tactics room board above.
        Label(Button("Comment", t, 2, -3.5f, 2, 1, board.GetComponent<BoardSelectMap_Handle>(), "Comment"), "tactics");
        return board;
    }

    static BoardQuest BoardQuest(BoardNotice notice)
    {
        // One tab and one page: tabQuests, buttonTabs and questPages each get a one-element array,
        // index 0 in each for the same tab, which the tab button selects with set_tab 1.
        var board = MenuBoard("BoardQuest", -2);
        var quest = Add<BoardQuest>(board);
        Label(Obj("Title", board.transform, 0, 4), "quest");
        var tab = Label(Button("Tab1", board.transform, -6.5f, 3, 2, 0.8f, quest, "set_tab", 1), "dailyQuest");
        Sprite(tab, "tab");
        var page = Obj("Page1", board.transform);
        var questPage = Add<QuestPage>(page);
        Set(questPage, "path", "Quests");
        Set(questPage, "listItemObj", Obj("List", page.transform, 0, 2).transform);
        Set(questPage, "content", Sprite(Obj("Content", page.transform, 0, 0, 0.1f), "questContent").gameObject);
        Set(questPage, "noticeObj", Sprite(Obj("Notice", tab.transform, 0.9f, 0.3f), "redDot").gameObject);
        Set(questPage, "boardQuest", quest);
        // The quest row is an inactive template under the page, stored as itemQuestSource; the
        // List object at (0, 2) is what listItemObj points to.
        var row = Obj("ItemQuest", page.transform, 0, 0, 0, false);
        Sprite(row, "questRow");
        var item = Add<ItemQuest>(row);
        Set(item, "rankText", Text(Obj("Rank", row.transform, -7, 0)));
        Set(item, "nameQuestText", Text(Obj("Name", row.transform, -4, 0)));
        Set(item, "progressText", Text(Obj("Progress", row.transform, 0.5f, 0.2f)));
        Set(item, "bar", Sprite(Obj("Bar", row.transform, 0.5f, -0.3f), "questBar").gameObject);
        Set(item, "bonusText", Text(Obj("Bonus", row.transform, 3.5f, 0)));
        var claim = Label(Button("Claim", row.transform, 6.5f, 0, 1.6f, 0.8f, item, "Claim"), "claim");
        // The item holds both the claim button's collider and a mask drawn over the same spot at z
        // -0.1.
        Set(item, "colClaim", claim.GetComponent<Collider2D>());
        Set(item, "maskClaim", Sprite(Obj("MaskClaim", row.transform, 6.5f, 0, -0.1f), "claimMask").gameObject);
        Set(item, "boardNotice", notice);
        Set(questPage, "itemQuestSource", row);
        Set(quest, "tabQuests", new[] { page });
        Set(quest, "buttonTabs", new[] { Set(Add<ButtonAvatar>(tab), "sprites", Sprites("tab", "tabSelected")) });
        Set(quest, "questPages", new[] { questPage });
        return quest;
    }

    static BoardQuestKillEnemies BoardQuestKillEnemies()
    {
        // With close false, MenuBoard's standard Close, which only deactivates the object, is not
        // made; this board's Close calls BoardQuestKillEnemies.TurnOff instead.
        var board = MenuBoard("BoardQuestKillEnemies", -2, false);
        var t = board.transform;
        Add<Board>(board);
        var quest = Add<BoardQuestKillEnemies>(board);
        Button("Close", t, 7.8f, 4.2f, 1, 1, quest, "TurnOff");
        Set(quest, "describeText", Text(Obj("Describe", t, 0, 2.5f)));
        Set(quest, "levelText", Text(Obj("Level", t, 0, 3.5f)));
        Set(quest, "countProgressText", Text(Obj("Progress", t, 0, 1, -0.1f)));
        Set(quest, "progressBar", Sprite(Obj("Bar", t, 0, 1), "killBar").gameObject);
        // Play and Claim share the spot (0, -3) and are both handed to the board as separate
        // fields.
        Set(quest, "buttonPlay", Label(Button("Play", t, 0, -3, 2, 1, quest, "Play"), "play"));
        Set(quest, "buttonClaim", Label(Button("Claim", t, 0, -3, 2, 1, quest, "Claim"), "claim"));
        var reward = Obj("Reward", t, 0, -1);
        var item = Add<ItemReward>(reward);
        Set(item, "icon", Sprite(Obj("Icon", reward.transform, -0.5f, 0), ""));
        Set(item, "countText", Text(Obj("Count", reward.transform, 0.5f, 0)));
        Set(quest, "itemReward", item);
        // Two sprites are looked up by name, for the gem reward and the gem, and go to the board
        // beside the reward item.
        Set(quest, "iconGemReward", UnityEngine.Sprite.Named("gemReward"));
        Set(quest, "iconGem", UnityEngine.Sprite.Named("gem"));
        Set(quest, "start", reward.transform);
        return quest;
    }

    static GameObject BoardLanguage(BoardConfirm confirm)
    {
        // Two languages: each button is named by the enum value, shows its native name, sits at x
        // -2 or 2 and stores its Language; the tap passes the button to SelectLanguage.
        var board = MenuBoard("BoardLanguage", -3);
        var language = Add<BoardLanguage>(board);
        Label(Obj("Title", board.transform, 0, 3.5f), "language");
        Set(language, "boardConfirm", confirm);
        var choices = new[] { Language.English, Language.Vietnamese };
        string[] names = { "English", "Tiếng Việt" };
        var buttons = new ButtonSelectLanguage[2];
        for (int i = 0; i < 2; i++)
        {
            var button = Button(choices[i].ToString(), board.transform, -2 + 4 * i, 0, 3, 1, null, null);
            Text(button, names[i]);
            Sprite(button, "languageButton");
            buttons[i] = Add<ButtonSelectLanguage>(button);
            buttons[i].language = choices[i];
            Set(buttons[i], "buttonAvatar", Set(Add<ButtonAvatar>(button), "sprites", Sprites("languageButton", "languageButtonSelected")));
            OnTap(button.GetComponent<ButtonEvent>(), language, "SelectLanguage", buttons[i]);
        }
        Set(language, "buttonSelectLanguages", buttons);
        return board;
    }

    static GameObject BoardNoticeFeedback()
    {
        var board = MenuBoard("BoardNoticeFeedback", -3);
        var feedback = Add<BoardNoticeFeedback>(board);
        Label(Obj("Title", board.transform, 0, 3.5f), "feedback");
        // methods and keys are parallel; the button name drops "GoTo", so "GoToFanPage" becomes
        // "FanPage", and the rows step down by 1.2 from y 2 to -2.8.
        string[] methods = { "GoToFanPage", "ReportBug", "ReportLossContent", "ReportCrash", "Other" };
        string[] keys = { "fanPage", "reportBug", "reportLossContent", "reportCrash", "other" };
        for (int i = 0; i < methods.Length; i++)
            Label(Button(methods[i].Replace("GoTo", ""), board.transform, 0, 2 - 1.2f * i, 4, 1, feedback, methods[i]), keys[i]);
        return board;
    }

    static BoardNoticeVip BoardNoticeVip(GameObject[] crests)
    {
        // At z -4 like the other notices; armorial is assigned as a field directly, while the
        // texts go through Set.
        var board = MenuBoard("BoardNoticeVip", -4);
        var vip = Add<BoardNoticeVip>(board);
        Label(Obj("Title", board.transform, 0, 3.5f), "newVip");
        vip.armorial = Crest(board.transform, 0, 2, crests);
        Set(vip, "vipNameText", Text(Obj("VipName", board.transform, 0, 0.8f)));
        Set(vip, "describeText", Text(Obj("Describe", board.transform, 0, -1.5f)));
        return vip;
    }
}
