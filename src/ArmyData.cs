/// <summary>
/// The stats of a unit on the player's side: the pause between attacks, and how far around its
/// post it looks for opponents.
/// </summary>
public class ArmyData : CharacterData
{
    public float timeAttack;
    public float distanceCheckAttack;
}
