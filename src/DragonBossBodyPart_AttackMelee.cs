/// <summary>
/// A boss part's blow: the part asks the boss for its attack animation, and the boss's attack event
/// hits the part's opponent by the part's damage.
/// </summary>
public class DragonBossBodyPart_AttackMelee : DragonBossBodyPart_Attack
{
    protected override void CallAttackOpponent()
    {
        dragonBoss_Control.CallAttackOpponent(stateAttack);
    }

    public override void AttackOpponent()
    {
        opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, 0);
    }
}
