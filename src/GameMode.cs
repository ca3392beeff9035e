/// <summary>
/// Which kind of battle GameSetup starts: a normal map or a kill-enemy quest.
/// </summary>
public enum GameMode
{
    normal,
    questKillEnemies
}
