/// <summary>
/// A dragon boss part's stats; timeAttack is the time between its attacks.
/// </summary>
public class BossDragonData : CharacterData
{
    public float timeAttack;
}
