/*
 * Covers the hero, pet, profile, backup, rank, share, tactics and Facebook screens of the menu.
 * Accounts come from environment variables: GAME_ACCOUNT for sign-in, FACEBOOK_ACCOUNT for
 * Facebook, FIREBASE_DB for where the database JSON file lives. The facts write Db before launch
 * to seed data and parse it afterwards to check what was written. Unreachable gives a database
 * path that cannot be written, which triggers the connection-error paths. The Menu helper
 * relaunches and reapplies prefs, so a second call shows what was saved or published.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using pet;
using UnityEngine;
using Xunit;

public class ProfileTests : Game
{
    /// <summary>A returning player signed in as account ("id:name", null: sign-in fails) opens the menu.</summary>
    void Menu(string account, params object[] prefs)
    {
        // The account is set before Boot so sign-in at launch sees it; null makes sign-in fail.
        Environment.SetEnvironmentVariable("GAME_ACCOUNT", account);
        Boot();
        PlayerPrefs.SetInt("AcceptGame", 1);
        PlayerPrefs.SetInt("MapCurrent", 2);
        for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Run("wait 4", "tap Start", "wait 2");
    }

    /// <summary>
    /// Returns the name of the sprite at the path, which the facts compare to names such as
    /// heroKnight.
    /// </summary>
    static string Sprite(string path) { return Find<SpriteRenderer>(path).sprite.name; }
    /// <summary>
    /// Reads the material's _EffectAmount. The facts expect 0 for a normal icon and 1 for a greyed
    /// one.
    /// </summary>
    static float Grey(string path) { return Find<SpriteRenderer>(path).material.GetFloat("_EffectAmount"); }
    string Db { get { return Path.Combine(dataDir, "firebase-db.json"); } }
    /// <summary>A database file whose folder is a file: every write fails.</summary>
    string Unreachable { get { File.WriteAllText(Path.Combine(dataDir, "file"), ""); return Path.Combine(dataDir, "file", "db.json"); } }

    [Fact]
    public void HeroListSkillInfoAndNewHeroNoticeOnce()
    {
        Menu(null, "UnlockHeroWizart", 1, "LevelHeroWizart", 3, "LevelSkillHeroWizart1", 14);
        Assert.Equal("An old wizard who reads the storm before it comes.", Text("BoardNoticeNewHero/Story"));
        Run("tap BoardNoticeNewHero/Close", "tap ButtonHero");
        Assert.Equal("heroKnight", Sprite("ButtonHero/Icon"));
        // Hero1 is selected, Hero1 and Hero2 show in colour and Hero3 is greyed.
        Assert.True(Host.Find("Hero1/Selected") != null && Grey("Hero1/Icon") + Grey("Hero2/Icon") == 0 && Grey("Hero3/Icon") == 1);
        Assert.Equal("3", Text("Hero2/Level"));
        Assert.False(Find<SpriteRenderer>("Hero4/Icon").enabled);
        Run("tap Hero2", "tap Skill2");
        Assert.Equal("Lightning", Text("PopupSkillHero/Title"));
        // Wizart has level 3 and Lightning has skill level 14, and together they give +168 to the
        // skill's property.
        Assert.Equal("+168", Text("PopupSkillHero/Property"));
        Assert.Equal(0, Grey("IntrinsicIcon"));
        Run("tap", "tap Skill1");
        Assert.Equal(1, Grey("IntrinsicIcon"));
        Menu(null);
        // After relaunch, the new-hero notice is gone, so it shows once.
        Assert.Null(Host.Find("BoardNoticeNewHero"));
    }

    [Fact]
    public void ProfileShowsProgressRenameKeepsLettersAndFlag()
    {
        Menu(null, "StarMap1Level1", 3, "UnlockPetDog", 1, "LevelPetDog", 4);
        Run("tap Profile");
        Assert.True(Text("countMap") == "2/3" && Text("countStartNormal") == "3" && Text("Pets/Pet(Clone)/Level") == "4");
        // The keyboard opens holding the current name, Player.
        Assert.Equal("keyboard: Player", Run("tap Rename").Trim().Split('\n')[0]);
        Run("type Ann 2!", "tap Rename", "type");
        Run("tap Rename");
        TouchScreenKeyboard.Cancel();
        Run("wait 0.1");
        // Letters and spaces are kept while other characters become #, so "Ann 2!" becomes "Ann
        // ##". The empty, cancelled second rename leaves the name unchanged.
        Assert.Equal("Ann ##", Text("Header/Profile/Name"));
        Run("tap ChangeFlag", "tap Flag3");
        // The chosen flag shows both in the header and on the profile board.
        Assert.True(Sprite("Header/Profile/Flag") == "flagKorea" && Sprite("BoardProfile/Scene/Flag") == "flagKorea");
    }

    [Fact]
    public void BackupNeedsSignInThenWritesEveryKey()
    {
        Menu(null);
        Run("tap Profile", "tap BoardProfile/Backup", "wait 0.5");
        Assert.Equal("Sign in to google play first.", Text("BoardNotice/Describe"));
        // Signing in mid-fact lets the next backup go through.
        Environment.SetEnvironmentVariable("GAME_ACCOUNT", "p1:Alice");
        Run("tap BoardNotice/Close", "tap BoardProfile/Backup", "wait 0.5", "tap Yes", "wait 0.5");
        Assert.Equal("Backup done.", Text("BoardNotice/Describe"));
        var backup = JObject.Parse(File.ReadAllText(Db))["Backup"]["p1"];
        Assert.True((int)backup["KeyInt"]["MapCurrent"] == 2 && (string)backup["KeyString"]["PlayerID"] == "p1");
        // Keys still at 0, such as ClaimQuestQuest2, are written too, so the backup holds every
        // key and not only changed ones.
        Assert.True((int)backup["KeyInt"]["AcceptGame"] == 1 && (int)backup["KeyInt"]["ClaimQuestQuest2"] == 0);
        Assert.Equal(1f, (float)backup["KeyFloat"]["VolumeMusic"]);
        Environment.SetEnvironmentVariable("FIREBASE_DB", Unreachable);
        Run("tap BoardNotice/Close", "tap BoardProfile/Backup", "tap Yes", "wait 0.5");
        Assert.Equal("Cannot reach google play. Check your connection.", Text("BoardNotice/Describe"));
    }

    [Fact]
    public void RecoverFromMenuOnlyWithBackup()
    {
        File.WriteAllText(Db, "{\"Backup\":{\"p1\":{\"KeyInt\":{\"MapCurrent\":3,\"Gems\":40}}}}");
        Menu("p2:Bob", "Gems", 5);
        Run("tap Profile", "tap BoardProfile/Recover", "tap Yes", "wait 0.5");
        // p2 has no backup in the database, so recovery fails and local gems stay at 5.
        Assert.Equal("Cannot reach google play. Check your connection.", Text("BoardNotice/Describe"));
        Assert.Equal(5, StaticData.Gems);
        Menu("p1:Alice");
        Run("tap Profile", "tap BoardProfile/Recover", "tap Yes", "wait 2");
        // Recovering as p1 replaces local gems and MapCurrent with the backed-up 40 and 3.
        Assert.True(Text("Gems/Count") == "40" && StaticData.mapCurrent == 3);
    }

    [Fact]
    public void RankListsScoresAndOpensPublishedProfiles()
    {
        File.WriteAllText(Db, "{\"RankEndLess\":{\"p1\":{\"name\":\"Alice\",\"score\":120},\"p2\":{\"name\":\"Bob\",\"score\":300},\"x9\":{\"name\":\"Ghost\",\"score\":50}}}");
        Menu("p1:Alice", "IconIndex", 1);
        // Signing in publishes the profile, with the IconIndex pref saved as nationalIndex.
        Assert.Equal(1, (int)JObject.Parse(File.ReadAllText(Db))["ProfileInfo"]["p1"]["nationalIndex"]);
        Menu("p2:Bob", "IconIndex", 4);
        Run("tap ButtonRank", "wait 0.5");
        // Ranks sort by score from high to low: Bob 300, Alice 120, Ghost 50.
        Assert.True(Text("Rank1") == "1. Bob 300" && Text("Rank2") == "2. Alice 120" && Text("Rank3") == "3. Ghost 50");
        Run("tap Rank2", "wait 0.5");
        Assert.Equal("flagJapan", Sprite("BoardProfileOther/Scene/Flag"));
        Run("tap BoardProfileOther/Close", "tap Rank3", "wait 0.5");
        // x9 has a score but no published profile, so its board shows a notice instead of a scene.
        Assert.True(Host.Find("BoardProfileOther/Notice") != null && Host.Find("BoardProfileOther/Scene") == null);
    }

    [Fact]
    public void ProfileIsPublishedAgainOnlyWhenChangedOrWhenItsUploadFailed()
    {
        Menu("p1:Alice");
        // With the file gone, a relaunch with an unchanged profile must not recreate it.
        File.Delete(Db);
        Menu("p1:Alice");
        Assert.False(File.Exists(Db));
        Menu("p1:Alice", "LevelPlayer", 3);
        Assert.Equal(3, (int)JObject.Parse(File.ReadAllText(Db))["ProfileInfo"]["p1"]["levelPlayer"]);
        Environment.SetEnvironmentVariable("FIREBASE_DB", Unreachable);
        // This upload fails because the path cannot be written, so level 4 stays unpublished.
        Menu("p1:Alice", "LevelPlayer", 4);
        Environment.SetEnvironmentVariable("FIREBASE_DB", Db);
        Menu("p1:Alice");
        // Back on the real file, the next launch publishes level 4 even though nothing changed
        // since, because the last upload failed.
        Assert.Equal(4, (int)JObject.Parse(File.ReadAllText(Db))["ProfileInfo"]["p1"]["levelPlayer"]);
    }

    [Fact]
    public void ShareWritesScreenSizedPngAndIgnoresPendingCapture()
    {
        Menu(null);
        Run("tap Profile");
        Assert.Contains("share: Share Image | file=" + dataDir + "/PhotoCache.png", Run("tap BoardProfile/Share", "wait 0.5"));
        byte[] png = File.ReadAllBytes(Path.Combine(dataDir, "PhotoCache.png"));
        // PNG stores width and height big-endian at bytes 16–19 and 20–23, and the low two bytes
        // are read. 1280 is 5*256+0 and 720 is 2*256+208.
        Assert.True(png[18] * 256 + png[19] == 1280 && png[22] * 256 + png[23] == 720);
        int captures = 0;
        ScreenShot.TakeScreenShot(t => captures++);
        ScreenShot.TakeScreenShot(t => captures++);
        Run("wait 0.1");
        // The second capture requested while the first is pending is dropped, so only one callback
        // runs.
        Assert.Equal(1, captures);
    }

    [Fact]
    public void TacticsShowsTheMapsComments()
    {
        File.WriteAllText(Db, "{\"TacticsRoom\":{\"normal\":{\"Map1\":{\"c1\":{\"name\":\"Alice\",\"comment\":\"Archers first.\"}}}}}");
        Menu(null);
        Run("tap Map1", "tap Comment", "wait 0.5");
        // Each comment is shown as "name: comment" followed by a newline.
        Assert.Equal("Alice: Archers first.\n", Text("BoardTacticsRoom/Comments"));
    }

    [Fact]
    public void FacebookLoginReadsUserOnce()
    {
        Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", "fb7:Carol");
        Menu(null);
        Run("tap ButtonSettings", "tap Facebook", "wait 0.5");
        Assert.Equal("Carol", FacebookScript.Instance.localUser.playerName);
        Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", "fb8:Dan");
        Run("tap Facebook", "wait 0.5");
        // A second login with another account keeps the first user, fb7.
        Assert.Equal("fb7", FacebookScript.Instance.localUser.id);
        // Cleared so later facts do not start signed in to Facebook.
        Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", null);
    }

    [Fact]
    public void PetBuyWithGemsElseShopStorePetOnlyWhenPaid()
    {
        Menu(null, "Gems", 350);
        Run("tap ButtonPet", "tap Pet2");
        Assert.True(Text("BoardPet/Name") == "Dragon" && Text("BoardPet/Price") == "300" && Text("Skill1/Name") == "Fire breath");
        Run("tap Buy");
        // The Dragon costs 300 of the 350 gems, leaving 50. The pet is unlocked and becomes the
        // menu pet.
        Assert.True(StaticData.Gems == 50 && StaticData.IsUnlockPet(TypePet.Dragon) && Sprite("ButtonPet/Icon") == "petDragon");
        Assert.Contains("store: pet_machine unpaid", Run("tap Pet3", "tap Buy", "wait 0.5"));
        // The Machine is bought through the store at $0.99. While payment is unpaid, it stays
        // locked.
        Assert.True(Text("BoardPet/Price") == "$0.99" && !StaticData.IsUnlockPet(TypePet.Machine));
        Store.Billing.paid = true;
        Run("tap Buy", "wait 0.5");
        Assert.True(StaticData.IsUnlockPet(TypePet.Machine) && StaticData.petUsed == TypePet.Machine);
        Run("tap Pet1", "tap Buy");
        // With 50 gems, buying the Dog opens the gem page and changes nothing.
        Assert.True(Host.Find("PageGems") != null && StaticData.Gems == 50 && !StaticData.IsUnlockPet(TypePet.Dog));
    }

    [Fact]
    public void PetUpgradeUnlessMaxLockedOrTooFewGems()
    {
        Menu(null, "Gems", 400, "UnlockPetDog", 1, "UnlockPetDragon", 1, "LevelPetDragon", 12);
        Run("tap ButtonPet", "tap Pet1", "tap Upgrade");
        // Upgrading the Dog from level 1 to 2 costs 100 of the 400 gems.
        Assert.True(Text("Pet1/Level") == "2" && StaticData.Gems == 300);
        Run("tap Pet2", "tap Upgrade");
        // At level 12 the Dragon shows Max level, and upgrading it costs nothing.
        Assert.True(Text("BoardPet/Upgrade") == "Max level" && StaticData.GetLevelPet(TypePet.Dragon) == 12 && StaticData.Gems == 300);
        Assert.Contains("sound: BoardPet_UpgradePetFail", Run("tap Pet3", "tap Upgrade", "tap Plus1"));
        // The Machine is locked, so neither its upgrade nor its skill point goes through.
        Assert.True(StaticData.GetLevelPet(TypePet.Machine) == 1 && StaticData.GetLevelSkillPet(TypePet.Machine, 1) == 0);
        StaticData.Gems = 50;
        Run("tap Pet1", "tap Upgrade");
        Assert.True(Host.Find("PageGems") != null && StaticData.GetLevelPet(TypePet.Dog) == 2);
    }

    [Fact]
    public void PetSkillPointsResetAndBattlePetKept()
    {
        Menu(null, "UnlockPetDog", 1, "UnlockPetDragon", 1, "PetUsed", 1, "LevelPetDog", 3);
        Run("tap ButtonPet", "tap Pet1", "tap Plus1", "tap Plus1", "tap Plus2", "tap Plus3");
        // A level 3 Dog has 3 points. Plus1, Plus1 and Plus2 spend them, so Plus3 finds none and
        // skill 3 stays at 0.
        Assert.True(Text("Points") == "0" && Host.Find("Skill1/Node2") != null && Host.Find("Skill1/Node3") == null);
        Assert.Equal(0, StaticData.GetLevelSkillPet(TypePet.Dog, 3));
        Run("tap Info2");
        Assert.Equal("Howl", Text("PopupSkillPet/Title"));
        Run("tap", "tap ResetSkill", "tap Select");
        // Reset gives back all 3 points.
        Assert.Equal("3", Text("Points"));
        Menu(null);
        // After relaunch, the Dog chosen with Select is still the battle pet.
        Assert.Equal("petDog", Sprite("ButtonPet/Icon"));
    }
}
