/// <summary>
/// A ranged enemy: its attack event strikes no blow itself; the shot a subclass fires deals the damage.
/// </summary>
public class EnemyCarry_Attack : Enemy_Attack
{
    protected override void OnEventAttack()
    {
    }
}
