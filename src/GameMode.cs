/// <summary>
/// How the next battle is played: the map's waves, or the kill-enemy quest on that map.
/// </summary>
public enum GameMode
{
    normal,
    questKillEnemies
}
