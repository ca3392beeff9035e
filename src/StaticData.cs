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
}
