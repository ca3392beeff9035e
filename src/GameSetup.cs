/// <summary>
/// What the next battle plays, kept across the scene load.
/// </summary>
public static class GameSetup
{
    public static int map = 1;

    /// <summary>
    /// The difficulty, 1 to 3.
    /// </summary>
    public static int level = 1;
    public static GameMode gameMode = GameMode.normal;

    /// <summary>
    /// The kills the quest on this map asks for.
    /// </summary>
    public static int countKillEnemies = 50;
}
