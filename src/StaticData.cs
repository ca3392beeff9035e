using hero;
using item;
using pet;
using UnityEngine;

/// <summary>
/// The player's saved progress, read and written through SavePrefs. KeyPrefs lists every key.
/// </summary>
public static class StaticData
{
    /// <summary>
    /// The highest map reached; 1 for a new player.
    /// </summary>
    public static int mapCurrent
    {
        get { return SavePrefs.GetInt("MapCurrent", 1); }
        set { SavePrefs.SetInt("MapCurrent", value); }
    }

    /// <summary>
    /// The Google Play account id, set by sign-in; "" before the first one.
    /// </summary>
    public static string playerID
    {
        get { return SavePrefs.GetString("PlayerID", ""); }
        set { SavePrefs.SetString("PlayerID", value); }
    }

    public static int Gems
    {
        get { return SavePrefs.GetInt("Gems", 0); }
        set { SavePrefs.SetInt("Gems", value); }
    }

    public static string playerName
    {
        get { return SavePrefs.GetString("PlayerName", "Player"); }
        set { SavePrefs.SetString("PlayerName", value); }
    }

    /// <summary>
    /// The national flag's index; -1 shows the default icon.
    /// </summary>
    public static int iconIndex
    {
        get { return SavePrefs.GetInt("IconIndex", -1); }
        set { SavePrefs.SetInt("IconIndex", value); }
    }

    public static string dateTimeBackup
    {
        get { return SavePrefs.GetString("DateTimeBackup", ""); }
        set { SavePrefs.SetString("DateTimeBackup", value); }
    }

    public static int MoneyPurchasePlayer { get { return SavePrefs.GetInt("MoneyPurchasePlayer", 0); } }
    public static string PriceCurrency { get { return SavePrefs.GetString("PriceCurrency", ""); } }

    /// <summary>
    /// The number of maps: one MapDatabase asset "Map&lt;n&gt;" each.
    /// </summary>
    public static int maxMap { get { return Resources.LoadAll<MapDatabase>("").Length; } }

    public const string linkFB = "https://fanpage.example/game";
    public const string linkGame = "https://store.example/apps/game";
    public const string linkMoreGame = "https://store.example/developer";

    internal static string KeyStar(int map, int level) { return "StarMap" + map + "Level" + level; }
    internal static string KeyLevelMap(int map) { return "LevelMap" + map; }

    /// <summary>
    /// Stars 0..3 won on a map at a difficulty (1 normal, 2 hard, 3 very hard).
    /// </summary>
    public static int GetStarOfMap(int map, int level) { return SavePrefs.GetInt(KeyStar(map, level), 0); }
    public static void SetStarOfMap(int map, int level, int star) { SavePrefs.SetInt(KeyStar(map, level), star); }

    /// <summary>
    /// The total stars of one difficulty over all maps.
    /// </summary>
    public static int GetStars(int mode)
    {
        int stars = 0;
        for (int map = 1; map <= maxMap; map++) stars += GetStarOfMap(map, mode);
        return stars;
    }

    /// <summary>
    /// The difficulty last chosen on a map, 1 at first.
    /// </summary>
    public static int GetLevelMap(int map) { return SavePrefs.GetInt(KeyLevelMap(map), 1); }
    public static void SetLevelMap(int map, int level) { SavePrefs.SetInt(KeyLevelMap(map), level); }

    public static int GetLevelPlayer() { return SavePrefs.GetInt("LevelPlayer", 0); }
    public static void SetLevelPlayer(int level) { SavePrefs.SetInt("LevelPlayer", level); }

    /// <summary>
    /// The exp gathered toward the next level.
    /// </summary>
    public static int GetExpExtraPlayer() { return SavePrefs.GetInt("ExpExtraPlayer", 0); }

    /// <summary>
    /// Exp that reaches the next level's need is spent on it and the level rises, as often as it
    /// reaches: at level 0, 250 exp gives level 1 with 150 left (level 1 needs 200).
    /// </summary>
    public static void SetExpExtraPlayer(int exp)
    {
        int level = GetLevelPlayer();
        while (exp >= GetExpForLevelPlayer(level))
        {
            exp -= GetExpForLevelPlayer(level);
            level++;
        }
        SetLevelPlayer(level);
        SavePrefs.SetInt("ExpExtraPlayer", exp);
    }

    /// <summary>
    /// The exp needed to go from this level to the next.
    /// </summary>
    public static int GetExpForLevelPlayer(int level) { return 100 * (level + 1); }

    public static int GetLevelHero(TypeHero type) { return SavePrefs.GetInt("LevelHero" + type, 1); }
    /// <summary>
    /// Bought, or the hero in use (a new player's Knight).
    /// </summary>
    public static bool IsUnlockHero(TypeHero type) { return type == heroUsed || SavePrefs.GetInt("UnlockHero" + type, 0) == 1; }
    public static int GetLevelPet(TypePet type) { return SavePrefs.GetInt("LevelPet" + type, 1); }
    public static bool IsUnlockPet(TypePet type) { return SavePrefs.GetInt("UnlockPet" + type, 0) == 1; }
    public static int GetOwnItem(TypeItem type) { return SavePrefs.GetInt("OwnItem" + type, 0); }

    // shop and runes
    public static void SetOwnItem(TypeItem type, int count) { SavePrefs.SetInt("OwnItem" + type, count); }

    /// <summary>
    /// The rune boards a player can fill, each with its own placement.
    /// </summary>
    public const int countBoardRune = 3;
    internal static string KeyOwnRune(string rune) { return "Own" + rune; }
    public static int GetOwnRune(string rune) { return SavePrefs.GetInt(KeyOwnRune(rune), 0); }
    public static void SetOwnRune(string rune, int count) { SavePrefs.SetInt(KeyOwnRune(rune), count); }

    /// <summary>
    /// The boxes a rune fills on a rune board, one bit per box index.
    /// </summary>
    internal static string KeyRuneBoxes(string rune, int board) { return rune + "Board" + board; }

    // Heroes and pets in use, skill levels and skill points.
    public static TypeHero heroUsed { get { return (TypeHero)SavePrefs.GetInt("HeroUsed", 0); } }

    /// <summary>
    /// The pet that goes into battle; it shows only once unlocked.
    /// </summary>
    public static TypePet petUsed
    {
        get { return (TypePet)SavePrefs.GetInt("PetUsed", 0); }
        set { SavePrefs.SetInt("PetUsed", (int)value); }
    }

    /// <summary>
    /// A hero skill's level, skills 0..2; it starts at 1, as the hero's level does.
    /// </summary>
    public static int GetLevelSkillHero(TypeHero type, int skillIndex) { return SavePrefs.GetInt("LevelSkillHero" + type + skillIndex, 1); }
    public static void SetLevelPet(TypePet type, int level) { SavePrefs.SetInt("LevelPet" + type, level); }
    public static void SetUnlockPet(TypePet type, bool unlock) { SavePrefs.SetInt("UnlockPet" + type, unlock ? 1 : 0); }

    /// <summary>
    /// A pet skill's level, skills 1..3.
    /// </summary>
    public static int GetLevelSkillPet(TypePet type, int skill) { return SavePrefs.GetInt("LevelSkillPet" + type + skill, 0); }
    public static void SetLevelSkillPet(TypePet type, int skill, int level) { SavePrefs.SetInt("LevelSkillPet" + type + skill, level); }

    /// <summary>
    /// Each pet level gives a skill point and each skill level spends one: level 3 with skills 1, 1, 0
    /// leaves 1; resetting the skills gives them back.
    /// </summary>
    public static int GetPointUpgradeSkillPet(TypePet type)
    {
        return GetLevelPet(type) - GetLevelSkillPet(type, 1) - GetLevelSkillPet(type, 2) - GetLevelSkillPet(type, 3);
    }
}
