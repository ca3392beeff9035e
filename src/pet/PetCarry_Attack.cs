/*
 * Approach for carrying pets: after the base call it moves to a point on the line toward the
 * opponent, then attacks if it is still allowed to.
 */
using UnityEngine;

namespace pet
{
  public class PetCarry_Attack : Pet_Attack
  {
    protected override void AttackOpponent(GameObject opponent)
    {
      base.AttackOpponent(opponent);

      var opponentBody = opponent.GetComponent<ICharacter_Body>();
      // Moves from the opponent's position toward this pet by range plus half the opponent's body,
      // so the pet stops that far short of the target.
      var posMove = Vector3.MoveTowards(opponent.transform.position, transform.position, ranger + opponentBody.sizeBody / 2);

      moveToAttack = false;
      army_Control.MoveTo(posMove, (isEnd) =>
      {
        moveToAttack = true;
        if (canAttack)
        {
          army_Control.RotateFollow(opponent.transform.position);
          var stateAttack = GetRandomStateAttack();
          army_Control.CallAnimation(stateAttack, false, 1, true);
          army_Control.AddAnimation(stateIdle, true);
        }
      });
    }
  }
}
