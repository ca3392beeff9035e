/// <summary>
/// What the next battle plays, kept across the scene load.
/// </summary>
public static class GameSetup
{
    public static int map = 1;
}
