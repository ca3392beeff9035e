/// <summary>
/// Extends ICharacter_Healthy, so center and sizeBody are declared once for both.
/// </summary>
public interface ICharacter_Body : ICharacter_Healthy
{
    bool Affected { get; }
}
