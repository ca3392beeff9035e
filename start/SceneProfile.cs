// "GameMenu"'s hero, pet, profile, national-flag, rank and tactics boards, with their header buttons.
using UIButton;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// Six flag sprite names; an index here is also the index of the Flag1 to Flag6 buttons
    /// BoardNational makes.
    /// </summary>
    static readonly string[] Flags = { "flagVietnam", "flagJapan", "flagKorea", "flagFrance", "flagBrazil", "flagUSA" };

    static BoardNational BoardNational()
    {
        // Flag1 to Flag6 go at x -6.25 to 6.25 in steps of 2.5; BoardNational gets the Flags
        // sprites and these renderers as parallel arrays. The buttons have no target of their own;
        // BoardProfile adds their taps.
        var board = MenuBoard("BoardNational", -4);
        var national = Add<BoardNational>(board);
        var flags = new SpriteRenderer[Flags.Length];
        for (int i = 0; i < flags.Length; i++) flags[i] = Sprite(Button("Flag" + (i + 1), board.transform, -6.25f + 2.5f * i, 0, 2, 1.4f, null, null), "");
        Set(national, "sprites", Sprites(Flags));
        Set(national, "spriteRenderers", flags);
        // flagDefault is also the starting icon of the profile button in BuildGameMenu.
        Set(national, "iconDefault", UnityEngine.Sprite.Named("flagDefault"));
        return national;
    }

    /// <summary>The player's own profile: ID, backup time, rename, flag, backup, recover and share.</summary>
    static BoardProfile BoardProfile(BoardNational national, GameObject[] crests, BoardConfirm confirm, BoardNotice notice, Board processing)
    {
        var board = MenuBoard("BoardProfile", -3);
        var t = board.transform;
        var profile = Add<BoardProfile>(board);
        // ProfileScene returns the Scene group; Rename and ChangeFlag go under it, while Backup
        // and Recover sit on the board itself.
        var scene = ProfileScene(profile, national, crests).transform;
        Set(profile, "textId", Text(Obj("Id", t, -4, 3.8f)));
        Set(profile, "textVersion", Text(Obj("Version", t, 3, 3.8f)));
        Set(profile, "boardProcessing", processing);
        Set(profile, "boardConfirm", confirm);
        Set(profile, "boardNotice", notice);
        Text(Button("Rename", scene, -3, 2.8f, 3, 0.8f, profile, "Rename"), "rename");
        Button("ChangeFlag", scene, -7, 2.8f, 1.2f, 0.8f, profile, "ChangeNational");
        // Taps go only to the national board's children named Flag..., so its Close button is
        // skipped; each flag passes its own SpriteRenderer to SetIcon and then closes the national
        // board. Only this builder adds them, so the other users of the shared board don't add
        // them twice.
        foreach (Transform flag in national.transform)
            if (flag.name.StartsWith("Flag"))
            {
                OnTap(flag.GetComponent<ButtonEvent>(), profile, "SetIcon", flag.GetComponent<SpriteRenderer>());
                OnTap(flag.GetComponent<ButtonEvent>(), national.gameObject, "SetActive", false);
            }
        Text(Button("Backup", t, -5, -3.8f, 2.5f, 0.8f, profile, "Backup"), "backup");
        Text(Button("Recover", t, -2, -3.8f, 2.5f, 0.8f, profile, "Recover"), "recover");
        return profile;
    }

    /// <summary>Another player's profile, shown from the rank.</summary>
    static BoardProfileOther BoardProfileOther(BoardNational national, GameObject[] crests)
    {
        // MenuBoard returns the GameObject, so the component is added directly and the same board
        // is then filled by ProfileScene.
        var other = Add<BoardProfileOther>(MenuBoard("BoardProfileOther", -3));
        ProfileScene(other, national, crests);
        return other;
    }

    /// <summary>What both profile boards show: name, flag, maps, stars, heroes, pets, items, level; loading, notice, share.</summary>
    static GameObject ProfileScene(BoardProfileOther board, BoardNational national, GameObject[] crests)
    {
        // Fills either profile board, which is why it takes BoardProfileOther; the notice and
        // loading texts start hidden and sit on the board, outside the Scene group.
        var t = board.transform;
        var scene = Obj("Scene", t);
        Set(board, "scene", scene);
        Set(board, "notice", Text(Obj("Notice", t, 0, 0, 0, false), "No profile for this player.").gameObject);
        Set(board, "loading", Text(Obj("Loading", t, 0, 0, 0, false), "Loading...").gameObject);
        Set(board, "nameText", Text(Obj("Name", scene.transform, -5, 2.8f)));
        Set(board, "iconNational", Sprite(Obj("Flag", scene.transform, -7, 2.8f), ""));
        Set(board, "boardNational", national);
        // Each field name is also the object's name; the five counts go at x -7, -4.5, -2, 0.5 and
        // 3 on y 1.8.
        string[] counts = { "countMap", "countStartNormal", "countStarHard", "countStarVeryHard", "progressExp" };
        for (int i = 0; i < counts.Length; i++) Set(board, counts[i], Text(Obj(counts[i], scene.transform, -7 + 2.5f * i, 1.8f)));
        Set(board, "expPlayer", ExpBar(scene.transform, 4, crests));
        string[] lists = { "hero", "pet", "item" }, folders = { "Heroes", "Pets", "Items" };
        // lists and folders are parallel: heroParent, petParent and itemParent get the Heroes,
        // Pets and Items groups, at (-7, 0.5), (-7, -1.5) and (1, 0.5).
        for (int i = 0; i < lists.Length; i++)
        {
            Set(board, lists[i] + "Parent", Obj(folders[i], scene.transform, i == 2 ? 1 : -7, i == 1 ? -1.5f : 0.5f).transform);
            // Each slot prefab is named from its list, "Hero", "Pet" or "Item"; items get
            // BoardProfile_Item with a count, heroes and pets BoardProfile_Character with a level,
            // and the text object also serves as countObj or levelObj.
            var slot = Engine.MakePrefab(new GameObject(char.ToUpper(lists[i][0]) + lists[i].Substring(1)));
            var icon = Sprite(Obj("Icon", slot.transform), "");
            var level = Obj(i == 2 ? "Count" : "Level", slot.transform, 0.4f, -0.4f, -0.1f);
            if (i == 2) Set(Set(Set(Add<BoardProfile_Item>(slot), "icon", icon), "countText", Text(level)), "countObj", level);
            else Set(Set(Set(Add<BoardProfile_Character>(slot), "icon", icon), "levelText", Text(level)), "levelObj", level);
            Set(board, lists[i] + "ObjSource", slot);
        }
        Set(board, "mask", Sprite(Obj("Mask", t, 0, 0, -0.5f, false), "flash").gameObject);
        // buttonCap is the Share button's GameObject.
        Set(board, "buttonCap", Text(Button("Share", t, 5, -3.8f, 2, 0.8f, board, "ShareScreenShot"), "share").gameObject);
        return scene;
    }

    /// <summary>The rank board and its header button; a row opens that player's profile.</summary>
    static BoardRank BoardRank(Transform header, BoardProfileOther other)
    {
        var board = MenuBoard("BoardRank", -2);
        Text(Obj("Title", board.transform, 0, 4), "Endless rank");
        // RankEndLess lives on the List object at (0, 3); its row prefab is a target-less button
        // with a text, and it is given the other player's profile board.
        var list = Obj("List", board.transform, 0, 3);
        var rank = Add<RankEndLess>(list);
        Set(rank, "rowSource", Text(Engine.MakePrefab(Button("Row", null, 0, 0, 8, 0.7f, null, null))).gameObject);
        Set(rank, "rowParent", list.transform);
        Set(rank, "boardProfileOther", other);
        // The header rank button, at x 1, opens this board.
        Button("ButtonRank", header, 1, 0, 1.2f, 1, board, "SetActive", true);
        // Set returns the BoardRank it was given, which becomes the result.
        return Set(Add<BoardRank>(board), "rankEndLess", rank);
    }

    static BoardTacticsRoom BoardTacticsRoom()
    {
        var board = MenuBoard("BoardTacticsRoom", -3);
        Text(Obj("Title", board.transform, 0, 4), "Tactics");
        return Set(Add<BoardTacticsRoom>(board), "commentsText", Text(Obj("Comments", board.transform, 0, 1)));
    }

    /// <summary>The hero list with its skill info, the new-hero notice, and the header button showing the hero in use.</summary>
    static BoardHero BoardHero(Transform header)
    {
        // Four hero slots at x -4.5, -1.5, 1.5 and 4.5; each tap passes its own HeroItem to
        // SelectHero.
        var board = MenuBoard("BoardHero", -2);
        var t = board.transform;
        var hero = Add<BoardHero>(board);
        var items = new HeroItem[4];
        for (int i = 0; i < items.Length; i++)
        {
            var slot = Button("Hero" + (i + 1), t, -4.5f + 3 * i, 1.5f, 2, 2, null, null);
            items[i] = Add<HeroItem>(slot);
            OnTap(slot.GetComponent<ButtonEvent>(), hero, "SelectHero", items[i]);
            Set(items[i], "icon", Sprite(Obj("Icon", slot.transform), ""));
            var level = Obj("Level", slot.transform, 0.6f, -0.6f, -0.1f);
            Set(Set(items[i], "levelText", Text(level)), "levelObj", level);
            Set(items[i], "selectedObj", Sprite(Obj("Selected", slot.transform, 0, 0, 0.1f), "heroSelected").gameObject);
        }
        // Skill buttons at x -3, 0 and 3 pass 0, 1 and 2 to ShowInfoSkill, while the pet board
        // passes 1 to 3.
        for (int i = 0; i < 3; i++) Text(Button("Skill" + (i + 1), t, -3 + 3 * i, -2, 2, 1, hero, "ShowInfoSkill", i), "skill " + (i + 1));
        // The hero popup is the intrinsic subtype, with an extra text and icon at y -2.
        var popup = SkillPopup<PopupShowInfo_Skill_HasIntrinsic>("PopupSkillHero");
        Set(popup, "textDescribeIntrinsic", Text(Obj("Intrinsic", popup.transform, 0, -2)));
        Set(popup, "iconIntrinsic", Sprite(Obj("IntrinsicIcon", popup.transform, -4, -2), "intrinsic"));
        // The new-hero notice is its own board at z -4.
        var notice = MenuBoard("BoardNoticeNewHero", -4);
        var newHero = Add<BoardNoticeNewHero>(notice);
        Set(newHero, "icon", Sprite(Obj("Icon", notice.transform, -4, 0), ""));
        Set(newHero, "heroNameText", Text(Obj("Name", notice.transform, 0, 2)));
        Set(newHero, "describeText", Text(Obj("Story", notice.transform, 1, 0)));
        Set(hero, "heroItems", items);
        Set(hero, "popupShowInfo_Skill", popup);
        Set(hero, "boardNoticeNewHero", newHero);
        // The header hero button both activates the board and calls OnOpenBoard; ShowAvatarHero
        // shows the hero in use in its icon.
        var button = Button("ButtonHero", header, 2.5f, 0, 1.2f, 1, board, "SetActive", true);
        OnTap(button.GetComponent<ButtonEvent>(), hero, "OnOpenBoard");
        Set(Add<ShowAvatarHero>(button), "icon", Sprite(Obj("Icon", button.transform), ""));
        return hero;
    }

    /// <summary>The pet board (list, the pet picked, its skills, buy/select/reset/upgrade) and the header button showing the pet in use.</summary>
    static BoardPet_Control BoardPet(Transform header, BoardShop shop)
    {
        var board = MenuBoard("BoardPet", -1.5f);
        var t = board.transform;
        var control = Add<BoardPet_Control>(board);
        var items = new PetItem[4];
        for (int i = 0; i < items.Length; i++)
        {
            // A 2 by 2 grid: the column from i % 2 gives x -7 or -5, the row from i / 2 gives y
            // 2.5 or 0.5, so pet 4 (i = 3) lands at (-5, 0.5).
            var slot = Button("Pet" + (i + 1), t, -7 + 2 * (i % 2), 2.5f - 2 * (i / 2), 1.8f, 1.8f, null, null);
            items[i] = Add<PetItem>(slot);
            OnTap(slot.GetComponent<ButtonEvent>(), control, "SelectPet", items[i]);
            Set(items[i], "icon", Sprite(Obj("Icon", slot.transform), "petEmpty"));
            var level = Obj("Level", slot.transform, 0.5f, -0.5f, -0.1f);
            Set(Set(items[i], "levelText", Text(level)), "levelObj", level);
            Set(items[i], "lockObj", Sprite(Obj("Lock", slot.transform, 0, 0, -0.1f), "lock").gameObject);
            Set(items[i], "selectedObj", Sprite(Obj("Selected", slot.transform, 0, 0, 0.1f), "petSelected").gameObject);
        }
        // BoardPet_SetupListPet holds the slots; the picked pet's display, actions and buttons go
        // to the components made below.
        Set(Add<BoardPet_SetupListPet>(board), "petItems", items);

        var show = Add<BoardPet_ShowPet>(board);
        var avatar = Sprite(Obj("Avatar", t, -1.5f, 1.5f), "");
        Set(show, "iconAvatar", avatar);
        Set(show, "nameText", Text(Obj("Name", t, -2, 3.8f)));
        Set(show, "levelText", Text(Obj("Level", t, 0, 3.8f)));
        Set(show, "priceText", Text(Obj("Price", t, -2, -2)));
        var handle = Add<BoardPet_Handle>(board);
        for (int i = 1; i <= 3; i++)
        {
            // Skill rows at y 3, 1.5 and 0 for i 1 to 3; ShowPet's fields are named by suffix
            // (iconSkill1, nodes1, buttonUpgradeSkill1 and so on), so the suffix must match its
            // field names.
            var row = Obj("Skill" + i, t, 2, 3 - 1.5f * i + 1.5f);
            Set(show, "iconSkill" + i, Sprite(Obj("Icon", row.transform), ""));
            Set(show, "nameTextSkill" + i, Text(Obj("Name", row.transform, 2, 0.4f)));
            var nodes = new GameObject[12];
            // Twelve nodes per skill, from x 1 to 4.3 in steps of 0.3.
            for (int n = 0; n < nodes.Length; n++) nodes[n] = Sprite(Obj("Node" + (n + 1), row.transform, 1 + 0.3f * n, -0.2f), "node").gameObject;
            Set(show, "nodes" + i, nodes);
            // Plus and Info both pass i, 1 to 3, to the handle.
            var plus = Button("Plus" + i, row.transform, 5.3f, 0, 0.8f, 0.8f, handle, "PlusLevelSkill", i);
            Sprite(plus, "plus");
            Set(show, "buttonUpgradeSkill" + i, Set(Add<ButtonAvatar>(plus), "sprites", Sprites("plus", "plusDisabled")));
            Text(Button("Info" + i, row.transform, -0.8f, 0, 0.6f, 0.6f, handle, "ShowInfoSkill", i), "i");
        }
        Set(show, "pointUpgradeSkillText", Text(Obj("Points", t, 5, -1.5f)));

        var ui = Add<BoardPet_SetupUI>(board);
        Set(ui, "buttonBuy", Text(Button("Buy", t, -3, -3.5f, 2, 0.8f, handle, "UnlockPet"), "buy").gameObject);
        Set(ui, "iconGemsBuyPet", Sprite(Obj("Gem", t, -3, -2), "gem").gameObject);
        Set(ui, "buttonSelect", Text(Button("Select", t, 0, -3.5f, 2, 0.8f, handle, "SelectPet"), "select").gameObject);
        // The Select button and the "in use" text share the spot (0, -3.5).
        Set(ui, "selected", Text(Obj("InUse", t, 0, -3.5f), "in use").gameObject);
        Set(ui, "buttonResetSkill", Text(Button("ResetSkill", t, 5, -3.5f, 2, 0.8f, handle, "ResetSkill"), "reset").gameObject);
        var upgrade = Button("Upgrade", t, 2.5f, -3.5f, 2.5f, 0.8f, handle, "UpgradeLevel");
        Set(ui, "iconButtonUpgradeLevelPet", Sprite(upgrade, "upgradeButton"));
        // SetupUI's priceText is the upgrade button's own text, apart from ShowPet's priceText at
        // (-2, -2).
        Set(ui, "priceText", Text(upgrade));

        // The header pet button at x 4 both activates the board and calls OnOpenBoard; the handle
        // gets the button's avatar component, the shop, a Flash on the avatar and the pet skill
        // popup.
        var button = Button("ButtonPet", header, 4, 0, 1.2f, 1, board, "SetActive", true);
        OnTap(button.GetComponent<ButtonEvent>(), control, "OnOpenBoard");
        Set(handle, "buttonPet_SetAvatar", Set(Add<ButtonPet_SetAvatar>(button), "icon", Sprite(Obj("Icon", button.transform), "petNone")));
        Set(handle, "boardShop", shop);
        Set(handle, "iconFlash", Add<Flash>(avatar.gameObject));
        Set(handle, "popupShowInfo_Skill", SkillPopup<PopupShowInfo_Skill>("PopupSkillPet"));
        return control;
    }

    /// <summary>A skill's info: title, text, icon, the arrow under skill 1..3 and the property; any tap closes it.</summary>
    static T SkillPopup<T>(string name) where T : PopupShowInfo_Skill
    {
        // Starts hidden at z -3, with a 12 by 6 collider.
        var go = Obj(name, null, 0, 0, -3, false);
        Sprite(go, "popupSkill");
        go.AddComponent<BoxCollider2D>().size = new Vector2(12, 6);
        var popup = Add<T>(go);
        Set(popup, "textTitle", Text(Obj("Title", go.transform, 0, 2.5f)));
        Set(popup, "textDescribe", Text(Obj("Describe", go.transform, 0, 1)));
        Set(popup, "describePropertyText", Text(Obj("Property", go.transform, 0, -1)));
        Set(popup, "iconSkillRenderer", Sprite(Obj("Icon", go.transform, -4, 1), ""));
        Set(popup, "arrowObj", Sprite(Obj("Arrow", go.transform), "arrow").gameObject);
        var arrows = new Transform[3];
        // Three arrow anchors at x -3, 0 and 3 on y -3, the same x as the hero skill buttons; Set
        // returns the T popup, so the result keeps its subtype.
        for (int i = 0; i < 3; i++) arrows[i] = Obj("ArrowAt" + (i + 1), go.transform, -3 + 3 * i, -3).transform;
        return Set(popup, "posArrows", arrows);
    }
}
