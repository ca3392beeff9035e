/// <summary>
/// Which roads a unit walks: ground roads or the fly road.
/// </summary>
public enum TypeCharacterMove
{
    walk,
    fly
}
