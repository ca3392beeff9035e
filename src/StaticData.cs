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

    /// <summary>
    /// Stars won on a map at a level (difficulty), 0 to 3.
    /// </summary>
    public static int GetStarOfMap(int map, int level)
    {
        return SavePrefs.GetInt("StarMap" + map + "Level" + level, 0);
    }

    public static void SetStarOfMap(int map, int level, int star)
    {
        SavePrefs.SetInt("StarMap" + map + "Level" + level, star);
    }

    public static int GetOwnItem(item.TypeItem typeItem)
    {
        return SavePrefs.GetInt("OwnItem" + typeItem, 0);
    }

    public static void SetOwnItem(item.TypeItem typeItem, int count)
    {
        SavePrefs.SetInt("OwnItem" + typeItem, count);
    }
}
