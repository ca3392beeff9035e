/// <summary>
/// Gives a unit's CharacterData to code holding only this interface.
/// </summary>
public interface ICharacter_Data
{
    CharacterData characterData { get; }
}
