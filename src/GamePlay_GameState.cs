/// <summary>
/// The battle's state; free once it is over.
/// </summary>
public class GamePlay_GameState
{
    public enum GameState
    {
        play,
        free
    }
}
