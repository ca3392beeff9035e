/// <summary>
/// What the next battle plays, kept across the scene load.
/// </summary>
public static class GameSetup
{
    public static int map = 1;
    /// <summary>
    /// The difficulty 1..3 in normal mode, the quest's level in questKillEnemies mode.
    /// </summary>
    public static int level = 1;
    public static GameMode gameMode = GameMode.normal;
    /// <summary>
    /// The rune board the hero takes into battle, 1..StaticData.countBoardRune.
    /// </summary>
    public static int boardRuneIndex = 1;

    /// <summary>
    /// The kills the kill-enemy quest asks on this map at this level: map 2 at level 3 asks 50.
    /// </summary>
    public static int countKillEnemies { get { return 10 * (map + level); } }

    /// <summary>
    /// The build bar's tower slots that can be taken (by towerIndex): the first three always, the
    /// fourth once map 2 is open.
    /// </summary>
    public static bool[] openTowers { get { return new[] { true, true, true, StaticData.mapCurrent >= 2 }; } }
}
