// The shop board of "GameMenu" and its tabs: gem packs, items, the rune shop and the rune board.
using rune;
using UIButton;
using UnityEngine;
using static Host;

public static partial class Scenes
{
    static BoardShop BoardShop(BoardNotice notice)
    {
        var board = MenuBoard("BoardShop", -2);
        var shop = Add<BoardShop>(board);
        Add<Purchaser>(Obj("Purchaser"));
        // The order of these names is the tab index everywhere: it is the argument each tab button
        // passes to set_tabShop, the index into the allTabShop and buttonTabShops arrays, and the
        // page index that the fill calls below use (0 gems, 1 items, 2 runes, 3 rune board).
        // Reordering the names without reordering those calls would put a page's content under the
        // wrong tab.
        string[] names = { "Gems", "Items", "Runes", "RuneBoard" };
        var pages = new GameObject[names.Length];
        var buttons = new ButtonAvatar[names.Length];
        // Builds one tab button and one page per name in a single pass, so buttons[i] and pages[i]
        // always belong to the same tab.
        for (int i = 0; i < names.Length; i++)
        {
            // Tabs are laid out 3 units apart from x = -6, so the four buttons sit at -6, -3, 0
            // and 3. The button is wired to the shop's set_tabShop with its own index i.
            var button = Button("Tab" + names[i], board.transform, -6 + 3 * i, 3.8f, 2.6f, 0.8f, shop, "set_tabShop", i);
            Text(button, names[i]);
            Sprite(button, "tab");
            // Each tab's ButtonAvatar gets the two sprites "tab" and "tabSelected", in that order.
            // Set returns the component, so the ButtonAvatar is stored straight into the array.
            buttons[i] = Set(Add<ButtonAvatar>(button), "sprites", Sprites("tab", "tabSelected"));
            // All four pages share the board's origin and are created with the false flag, so they
            // overlap one another.
            pages[i] = Obj("Page" + names[i], board.transform, 0, 0, 0, false);
        }
        Set(shop, "allTabShop", pages);
        Set(shop, "buttonTabShops", buttons);
        // The shop's "end" field gets a "Center" child of the board, placed at z -0.5.
        Set(shop, "end", Obj("Center", board.transform, 0, 0, -0.5f).transform);
        Set(shop, "icon", UnityEngine.Sprite.Named("gem"));
        GemPacks(pages[0].transform, shop);
        // The notice board reaches only the item cards, where it is shared as the info board of
        // every card.
        ItemCards(pages[1].transform, shop, notice);
        RuneShop(pages[2]);
        RuneBoard(pages[3]);
        return shop;
    }

    /// <summary>A pack without a store id is a rewarded video.</summary>
    static void GemPacks(Transform page, BoardShop shop)
    {
        // These three arrays are parallel and are read with the same index, and ids.Length sets
        // the pack count. A null id marks a rewarded video pack, so pack 0 (bonus 10, no VIP coin)
        // is the video pack. Packs 1 and 2 are store packs.
        string[] ids = { null, "gems_100", "gems_500" };
        int[] bonus = { 10, 100, 500 }, vipCoin = { 0, 20, 100 };
        for (int i = 0; i < ids.Length; i++)
        {
            // Packs are 5 units apart from x = -5, so they sit at -5, 0 and 5. Names come out as
            // "PackVideo", "Pack100" and "Pack500". The button gets no target of its own. Instead,
            // the OnTap call below routes a tap to the shop's BuyGems with this pack's
            // ItemGemsShop.
            var pack = Button(ids[i] == null ? "PackVideo" : "Pack" + bonus[i], page, -5 + 5 * i, 0, 4, 5, null, null);
            Sprite(pack, "gemPack");
            var item = Add<ItemGemsShop>(pack);
            OnTap(pack.GetComponent<ButtonEvent>(), shop, "BuyGems", item);
            Set(item, "bonus", bonus[i]);
            Set(item, "bonusVipCoin", vipCoin[i]);
            Set(item, "bonusText", Text(Obj("Bonus", pack.transform, 0, 1)));
            Set(item, "center", pack.transform);
            // Every pack gets the "watch a video" price text. For store packs, the same Text is
            // then handed to ShowPriceItem as its priceText.
            var price = Text(Obj("Price", pack.transform, 0, -2), "watch a video");
            // The video pack stops here, so it never gets a bonusCoinText, a VipCoin label or a
            // ShowPriceItem.
            if (ids[i] == null) continue;
            Set(item, "bonusCoinText", Text(Obj("VipCoin", pack.transform, 0, 0)));
            var store = Add<ShowPriceItem>(pack);
            store.id = ids[i];
            Set(store, "priceText", price);
        }
    }

    static void ItemCards(Transform page, BoardShop shop, BoardNotice notice)
    {
        // One card is made for each TypeItem value, in enum value order. The card's x is -5 + 5 ×
        // its numeric value, so values 0, 1 and 2 land at -5, 0 and 5, and a value of 3 would land
        // at 10.
        foreach (item.TypeItem type in System.Enum.GetValues(typeof(item.TypeItem)))
        {
            var card = Obj(type.ToString(), page, -5 + 5 * (int)type, 0);
            Sprite(card, "itemCard");
            var item = Add<ItemItemsShop>(card);
            // The item data comes from the Resources path "Items/Item" followed by the enum
            // value's name.
            Set(item, "itemData", Resources.Load<ItemData>("Items/Item" + type));
            Set(item, "icon", Sprite(Obj("Icon", card.transform, 0, 1.5f), ""));
            Set(item, "titleText", Text(Obj("Title", card.transform, 0, 2.5f)));
            Set(item, "ownText", Text(Obj("Own", card.transform, 0, 0)));
            Set(item, "costText", Text(Obj("Cost", card.transform, 0, -1)));
            // Buy calls the shop's BuyItems with this card's ItemItemsShop. The small Info button
            // calls the card's own ShowInfo, and that card reports to the shared notice board.
            var buy = Button("Buy", card.transform, 0, -2, 2, 0.8f, shop, "BuyItems", item);
            Set(item, "iconButtonBuy", Sprite(buy, "buyButton"));
            Sprite(Button("Info", card.transform, 1.5f, 2.5f, 0.6f, 0.6f, item, "ShowInfo"), "info");
            Set(item, "boardShowInfoItem", notice);
        }
    }

    /// <summary>A rune's icon and properties (a shop card, a list row, a popup, a detail panel).</summary>
    static DetailRuneItem RuneDetail(Transform parent, float x, float y)
    {
        // One helper builds every rune detail: the shop card, the buy popup, the rune list row and
        // the board's detail panel. Each gets an icon 1 unit left of x and a description 0.5 units
        // right of it.
        var go = Obj("Detail", parent, x, y);
        var detail = Add<DetailRuneItem>(go);
        Set(detail, "icon", Sprite(Obj("Icon", go.transform, -1, 0), ""));
        Set(detail, "describeText", Text(Obj("Describe", go.transform, 0.5f, 0)));
        return detail;
    }

    static void RuneShop(GameObject page)
    {
        var t = page.transform;
        var tab = Add<BoardShop_TabRune>(page);
        var levels = new SpriteRenderer[2];
        for (int i = 0; i < levels.Length; i++)
            levels[i] = Sprite(Text(Button("Level" + (i + 1), t, -7 + 2 * i, 2.8f, 1.8f, 0.7f, tab, "set_LevelRune", i + 1), "level " + (i + 1)).gameObject, "levelButton");
        Set(tab, "iconButtonLevel", levels);
        var list = Obj("List", t, -6, 1.2f);
        // The rune list is drawn at half scale in x and y.
        list.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // This card is hidden and handed to the tab as runeItemSource with the list as
        // listRuneParent. A tap on it calls the tab's ClickBuy with its ItemRuneShop.
        var card = Button("ItemRuneShop", t, 0, 0, 4, 5, null, null);
        card.SetActive(false);
        Sprite(card, "runeCard");
        var item = Add<ItemRuneShop>(card);
        OnTap(card.GetComponent<ButtonEvent>(), tab, "ClickBuy", item);
        Set(item, "detailRuneItem", RuneDetail(card.transform, 0, 1));
        Set(item, "ownText", Text(Obj("Own", card.transform, 0, -1)));
        Set(item, "costText", Text(Obj("Cost", card.transform, 0, -2)));
        var bg = Obj("Bg", t, 0, 0, 0.2f);
        // The background is stretched 14 times in y.
        bg.transform.localScale = new Vector3(1, 14, 1);
        Set(tab, "runeItemSource", card);
        Set(tab, "listRuneParent", list.transform);
        Set(tab, "content", Sprite(Obj("Content", t, 0, 0, 0.1f), "runeShopContent").gameObject);
        Set(tab, "bg", bg);

        // The buy popup is created with the false flag at z -1. Its BoxCollider2D is sized 17.8 by
        // 10 units.
        var popup = Obj("PopupBuyRune", t, 0, 0, -1, false);
        Sprite(popup, "popup");
        popup.AddComponent<BoxCollider2D>().size = new Vector2(17.8f, 10);
        var buy = Add<PopupBuyRune>(popup);
        Set(buy, "detailRuneItem", RuneDetail(popup.transform, 0, 1));
        Set(buy, "costText", Text(Obj("Cost", popup.transform, 0, -0.5f)));
        // Tab and popup reference each other: the popup gets tabRune here, and the tab gets
        // popupBuyRune at the end.
        Set(buy, "tabRune", tab);
        Text(Button("Buy", popup.transform, -1.5f, -2, 2, 0.8f, buy, "Buy"), "buy");
        // Cancel does not go through PopupBuyRune. It calls SetActive(false) on the popup's own
        // GameObject.
        Text(Button("Cancel", popup.transform, 1.5f, -2, 2, 0.8f, popup, "SetActive", false), "cancel");
        Set(tab, "popupBuyRune", buy);
    }

    /// <summary>Three boxes of each rune type on the left; on the right the totals, the owned runes or a rune's detail.</summary>
    static void RuneBoard(GameObject page)
    {
        var t = page.transform;
        var settings = Add<SettingsRune>(page);
        // All three panels share the position (3, 0) and are indexed 0 totals, 1 owned runes, 2
        // rune detail. SettingsRune gets them as allTabRunes, so this order is the one it indexes
        // by.
        var panels = new[] { Obj("PanelAll", t, 3, 0), Obj("PanelRunes", t, 3, 0), Obj("PanelDetail", t, 3, 0) };
        Set(settings, "allTabRunes", panels);
        var all = Add<DetailAllRune>(panels[0]);
        Set(all, "describeText", Text(Obj("Describe", panels[0].transform, 0, 1)));
        Set(settings, "detailAllRune", all);
        Set(settings, "detailRuneItem", RuneDetail(panels[2].transform, 0, 1));
        Text(Button("Remove", panels[2].transform, 0, -2.5f, 2, 0.8f, settings, "RemoveRune"), "remove");

        var list = Obj("List", panels[1].transform, 0, 2.5f);
        // The owned-rune row is a hidden source, handed to SettingsRune as runeItemSource. A tap
        // on a row calls AddRune with that row's RuneItem.
        var row = Button("RuneItem", panels[1].transform, 0, 0, 4, 1.5f, null, null);
        row.SetActive(false);
        var rune = Add<RuneItem>(row);
        OnTap(row.GetComponent<ButtonEvent>(), settings, "AddRune", rune);
        Set(rune, "detailRuneItem", RuneDetail(row.transform, 0, 0));
        Set(rune, "countText", Text(Obj("Count", row.transform, 1.5f, 0)));
        Set(settings, "runeItemSource", row);
        Set(settings, "listRuneParent", list.transform);
        Set(settings, "content", Sprite(Obj("Content", panels[1].transform, 0, 0, 0.1f), "runeListContent").gameObject);
        // "notice" is the GameObject of the "no runes of this type" text, not a Text component.
        Set(settings, "notice", Text(Obj("NoRunes", panels[1].transform, 0, 1), "no runes of this type").gameObject);

        // The nine boxes form a 3 × 3 grid: the row is the rune type (i / 3) and the column is the
        // 1-based runeIndex (i % 3 + 1). For example, i = 5 gives type (RuneType)1 and index 3, at
        // x = -7 + 1.5 × 2 = -4 and y = 2.3 - 1.5 × 1 = 0.8. RuneType therefore needs values 0, 1
        // and 2.
        var boxes = new RuneBox[9];
        for (int i = 0; i < boxes.Length; i++)
        {
            var type = (RuneType)(i / 3);
            // The box name is the type name followed by its index, and "runeBox" plus the type
            // name picks its sprite.
            var go = Button(type + "" + (i % 3 + 1), t, -7 + 1.5f * (i % 3), 2.3f - 1.5f * (i / 3), 1.2f, 1.2f, null, null);
            Sprite(go, "runeBox" + type);
            boxes[i] = Add<RuneBox>(go);
            boxes[i].runeType = type;
            boxes[i].runeIndex = i % 3 + 1;
            Set(boxes[i], "icon", Sprite(Obj("Rune", go.transform, 0, 0, -0.1f), ""));
            // Each box has a rune icon at z -0.1 and a selection overlay at z -0.2, created with
            // the false flag.
            Set(boxes[i], "selected", Sprite(Obj("Selected", go.transform, 0, 0, -0.2f, false), "runeBoxSelected").gameObject);
            OnTap(go.GetComponent<ButtonEvent>(), settings, "SelectRuneBox", boxes[i]);
        }
        Set(settings, "runeBoxes", boxes);
        Text(Button("Clear", t, -6.7f, -3.7f, 2, 0.8f, settings, "Clear"), "clear");
        // Total calls UnSelectRuneBox, and Clear calls Clear.
        Text(Button("Total", t, -4.3f, -3.7f, 2, 0.8f, settings, "UnSelectRuneBox"), "total");
        // Each color builds a field name ("noticeStack_Red", "noticeStack_Purple",
        // "noticeStack_Green"), so these strings must match SettingsRune's field names. The stacks
        // sit at x -1, 1.5 and 4.
        string[] colors = { "Red", "Purple", "Green" };
        for (int i = 0; i < 3; i++)
        {
            var stack = Obj("Notice" + colors[i], t, -1 + 2.5f * i, -4, -0.5f);
            // Each stack gets a hidden Text object as its noticeSource.
            Set(Add<NoticeStack>(stack), "noticeSource", Text(Obj("Notice", stack.transform, 0, 0, 0, false)).gameObject);
            Set(settings, "noticeStack_" + colors[i], stack.GetComponent<NoticeStack>());
        }

        var select = Obj("SelectRuneBoard", t, -5.5f, -2.5f, -0.5f);
        var popup = Add<PopupSelectRuneBoard>(select);
        Set(popup, "settingsRune", settings);
        // The board-name button both shows the current name (its Text is nameBoardRune) and opens
        // the list through ShowSelection.
        Set(popup, "nameBoardRune", Text(Button("BoardRuneName", select.transform, 0, 0, 2.5f, 0.8f, popup, "ShowSelection")));
        // The entry is a hidden source. A tap on an entry calls the popup's SelectRuneBoard with
        // that entry's SelectionRuneItem.
        var entry = Button("SelectionRuneItem", select.transform, 0, 0, 2, 0.8f, null, null);
        entry.SetActive(false);
        var selection = Add<SelectionRuneItem>(entry);
        Set(selection, "nameText", Text(entry));
        OnTap(entry.GetComponent<ButtonEvent>(), popup, "SelectRuneBoard", selection);
        Set(popup, "selectionRuneItemSource", entry);
        Set(popup, "listSelectionRuneParent", Obj("List", select.transform, 2.5f, 0, -0.2f).transform);
        Set(popup, "content", Sprite(Obj("Content", select.transform, 2.5f, 0, -0.1f, false), "dropDown").gameObject);
        Set(settings, "popupSelectRuneBoard", popup);
    }
}
