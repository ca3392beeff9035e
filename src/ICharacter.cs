/// <summary>
/// A unit on the map as other objects see it; Character_Sub forwards it to the unit's controller.
/// </summary>
public interface ICharacter : ICharacter_Data, ICharacter_Body, ICharacter_Receive, ICharacter_Die, ICharacter_Attack
{
    void Init();
}
