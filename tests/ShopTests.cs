/*
 * Exercises the shop through the Game harness. The Shop helper boots with a chosen MapCurrent, gem
 * count and prefs, passes the start screen and opens the shop. Facts tap tabs, packs, items and
 * runes, then check MenuManager and StaticData values, saved prefs, texts and the store, ad and
 * sound lines a Run prints. The rune board fact sets the static GameSetup.boardRuneIndex before
 * each Shop call so the same board opens after the relaunch.
 */
using rune;
using UnityEngine;
using Xunit;

public class ShopTests : Game
{
    /// <summary>The shop open in the menu of a player who reached the map, with these gems and saved ints.</summary>
    void Shop(int mapCurrent, int gems, params object[] prefs)
    {
        Boot();
        PlayerPrefs.SetInt("AcceptGame", 1);
        PlayerPrefs.SetInt("MapCurrent", mapCurrent);
        PlayerPrefs.SetInt("Gems", gems);
        // prefs is read as key/value pairs, the same way as in the menu helpers.
        for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Run("wait 4", "tap Start", "wait 2", "tap ButtonShop");
    }

    [Fact]
    public void TabsSwitchRuneTabShutUntilRunesOpen()
    {
        Shop(2, 0);
        Run("tap TabItems", "tap TabRunes");
        // At MapCurrent 2 the rune tab is shut, so tapping it leaves the items page open.
        Assert.True(Shown("PageItems") && !Shown("PageRunes") && !Shown("PageGems"));
        Shop(4, 0);
        Run("tap TabRunes");
        Assert.True(Shown("PageRunes") && !Shown("PageGems"));
        Assert.Equal("tabSelected", Find<SpriteRenderer>("TabRunes").sprite.name);
    }

    [Fact]
    public void GemPackStoreAnswersUnpaidVideoPays()
    {
        Shop(2, 5);
        Assert.Contains("store: gems_100 unpaid", Run("tap Pack100", "wait 1"));
        // An unpaid store purchase changes nothing.
        Assert.Equal(5, MenuManager.Gems);
        Store.Billing.paid = true;
        Assert.Contains("sound: BoardShop_BuyGems", Run("tap Pack100", "wait 1"));
        // Once paid, the 100-gem pack takes 5 gems to 105 and also gives 20 exp.
        Assert.True(MenuManager.Gems == 105 && StaticData.GetExpExtraPlayer() == 20);
        var watched = Run("tap PackVideo", "wait 0.1");
        Assert.Contains("video ad: Unity Ads", watched);
        Assert.Contains("facebook event: watch_video_reward 1 {type=Video unity}", watched);
        Assert.True(Shown("BonusEffect"));
        Run("wait 1");
        // The video's bonus shows after its effect: 105 + 10 = 115.
        Assert.Equal("115", Text("Gems/Count"));
    }

    [Fact]
    public void BuyItemWithGemsSavedOnlyWhenEnough()
    {
        Shop(2, 40);
        Run("tap TabItems");
        Assert.DoesNotContain("Fail", Run("tap bomb/Buy"));
        Assert.Contains("sound: BoardShop_BuyItemFail", Run("tap bomb/Buy"));
        // The bomb costs 30: the first buy takes 40 to 10, and the second fails for lack of gems.
        Assert.Equal(10, MenuManager.Gems);
        // With too few gems, the buy button is greyed.
        Assert.Equal(1f, Find<Renderer>("bomb/Buy").material.GetFloat("_EffectAmount"));
        Run("tap bomb/Info");
        Assert.Equal("Blows up the enemies where it falls.", Text("BoardNotice/Describe"));
        Shop(2, 10);
        Run("tap TabItems");
        Assert.Equal("Own\n<size=7>1</size>", Text("bomb/Own"));
        // The bought bomb is still owned after relaunch.
        Assert.Equal(1, StaticData.GetOwnItem(item.TypeItem.bomb));
    }

    [Fact]
    public void RuneShopByLevelBuysWithGems()
    {
        Shop(4, 60);
        Run("tap TabRunes", "tap Level2");
        Assert.Equal("<sprite=0>150", Text("ItemRuneShop(Clone)/Cost"));
        // A level 2 rune costs 150 of the 60 gems, so the buy fails and nothing is owned.
        Assert.Contains("sound: BoardShop_BuyItemFail", Run("tap ItemRuneShop(Clone)", "tap PopupBuyRune/Buy"));
        Assert.Equal(0, StaticData.GetOwnRune("RuneAttack2"));
        Run("tap Cancel", "tap Level1", "tap ItemRuneShop(Clone)#1", "tap PopupBuyRune/Buy");
        // RuneAttack1, the second listed item, costs 50, leaving 10 gems.
        Assert.True(MenuManager.Gems == 10 && StaticData.GetOwnRune("RuneAttack1") == 1);
        Assert.Equal("Own <color=#FFFFFFFF>1</color>", Host.Find("ItemRuneShop(Clone)#1").transform.Find("Own").GetComponent<TMPro.TextMeshPro>().text);
    }

    [Fact]
    public void RuneBoardAddRemoveClearPerBoardSaved()
    {
        // Board 1 opens when the shop does, because the index is read from this static field.
        GameSetup.boardRuneIndex = 1;
        Shop(4, 0, "OwnRuneAttack1", 1, "OwnRuneAttack2", 1, "OwnRuneSkill1", 1);
        Run("tap TabRuneBoard", "tap attack1");
        Assert.Contains("sound: BoardRune_SelectRune", Run("tap RuneItem(Clone)"));
        Assert.Equal("damage +20\nratioCrit +5", Text("NoticeRed/Notice(Clone)"));
        // Placing a rune moves the selection on to the next slot, attack2.
        Assert.True(Shown("attack2/Selected"));
        var attack1 = Find<RuneItem>("RuneItem(Clone)");
        Run("tap attack1");
        Find<SettingsRune>("PageRuneBoard").AddRune(attack1);
        // Adding the listed item to the occupied attack1 slot replaces its rune. The slot then
        // holds RuneAttack2, and RuneAttack1's saved count on board 1 drops to 0.
        Assert.Equal("RuneAttack2", Find<RuneBox>("attack1").runeData.name);
        Assert.Equal(0, SavePrefs.GetInt("RuneAttack1Board1"));
        Run("tap skill1", "tap RuneItem(Clone)", "tap Total");
        Assert.Equal("damage +20\nratioCrit +5\nratioCoolDown +5", Text("PanelAll/Describe"));
        Run("tap attack1", "tap Remove");
        // Remove empties the slot and puts the rune back in the list.
        Assert.True(Find<RuneBox>("attack1").runeData == null && Shown("RuneItem(Clone)"));
        Run("tap BoardRuneName", "tap SelectionRuneItem(Clone)");
        // Choosing another board shows board 3, whose skill slot is empty.
        Assert.True(Text("BoardRuneName") == "Rune board 3" && Find<RuneBox>("skill1").runeData == null);
        GameSetup.boardRuneIndex = 1;
        Shop(4, 0);
        Run("tap TabRuneBoard");
        // Board 1 still holds RuneSkill1 after relaunch.
        Assert.Equal("RuneSkill1", Find<RuneBox>("skill1").runeData.name);
        Run("tap Clear");
        // Clear empties the slots and saves 0 for board 1.
        Assert.True(Find<RuneBox>("skill1").runeData == null && SavePrefs.GetInt("RuneSkill1Board1") == 0);
    }

    [Fact]
    public void GoogleVideoAfterCooldownRewardsWhenWatchedThenReloads()
    {
        Shop(2, 0);
        Assert.False(WatchAds.IsLoadedVideoGoogle());
        // The time scale is raised while waiting so the Google video's cooldown passes, then set
        // back to 1.
        Time.timeScale = 40;
        Run("wait 3.2");
        Time.timeScale = 1;
        Assert.Contains("video ad: Google Mobile Ads", Run("tap PackVideo"));
        // Gems arrive only when the reward comes in, a moment after the tap.
        Assert.Equal(0, MenuManager.Gems);
        Assert.Contains("facebook event: watch_video_reward 1 {type=Video google}", Run("wait 0.1"));
        Assert.Equal(10, MenuManager.Gems);
        Assert.True(!WatchAds.IsLoadedVideoGoogle() && GoogleMobileAds.Api.RewardBasedVideoAd.Instance.IsLoaded());
        // The spent Google video makes the next tap fall back to Unity Ads.
        Assert.Contains("video ad: Unity Ads", Run("tap PackVideo"));
    }
}
