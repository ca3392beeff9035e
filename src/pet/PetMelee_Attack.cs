/*
 * Melee pet approach: after the base call it walks to one side of the opponent on x, then attacks
 * with a weighted random animation if it is still allowed to.
 */
using UnityEngine;

namespace pet
{
  public class PetMelee_Attack : Pet_Attack
  {
    protected override void AttackOpponent(GameObject opponent)
    {
      base.AttackOpponent(opponent);

      var opponentBody = opponent.GetComponent<ICharacter_Body>();
      var posOpponent = opponent.transform.position;
      // Stands on the near side. With the opponent at x 5, this pet at x 2, range 1 and body 2,
      // the target is x 3. The y and z values stay the opponent's.
      posOpponent.x = posOpponent.x > transform.position.x ? posOpponent.x - ranger - opponentBody.sizeBody / 2 : posOpponent.x + ranger + opponentBody.sizeBody / 2;

      moveToAttack = false;
      army_Control.MoveTo(posOpponent, (isEnd) =>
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
