using item;

/// <summary>
/// The player's saved progress, read and written through SavePrefs.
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

    internal static string KeyStar(int map, int level) { return "StarMap" + map + "Level" + level; }

    /// <summary>
    /// Stars 0..3 won on a map at a difficulty (1 normal, 2 hard, 3 very hard).
    /// </summary>
    public static int GetStarOfMap(int map, int level) { return SavePrefs.GetInt(KeyStar(map, level), 0); }
    public static void SetStarOfMap(int map, int level, int star) { SavePrefs.SetInt(KeyStar(map, level), star); }

    public static int GetOwnItem(TypeItem type) { return SavePrefs.GetInt("OwnItem" + type, 0); }
    public static void SetOwnItem(TypeItem type, int count) { SavePrefs.SetInt("OwnItem" + type, count); }
}
