/*
 * Dragon pet attacks built on the carrying approach. Attack 1 damages the opponent, freezes it for
 * 4 seconds, places a freeze effect at its body center and plays a sound. Attacks 2 and 3 only
 * deal the army damage. The start hooks add nothing beyond the base.
 */
using UnityEngine;

namespace pet
{
  public class PetDragon_Attack : PetCarry_Attack
  {
    float damageAttack1 { get { return army_Control.armyData.damage; } }
    float timeFreeze { get { return 4; } }

    protected override void OnEventAttack1()
    {
      base.OnEventAttack1();

      // Reads the opponent into a local once, so every step below works on the same object.
      var opponent = this.opponent;

      var opponent_Receive = opponent.GetComponent<ICharacter_Receive>();
      if (opponent_Receive != null)
      {
        opponent_Receive.Hit(damageAttack1, gameObject, timeAttack);
        opponent_Receive.Freeze(timeFreeze);
        var opponent_Body = opponent.GetComponent<ICharacter_Body>();
        // The effect is placed only when the opponent has a body, since its center sets the
        // position.
        if (opponent_Body != null)
        {
          var effOppFreeze = CallEffect.Call(46);
          effOppFreeze.SetActive(true);
          effOppFreeze.transform.position = opponent_Body.center.position + new Vector3(0, 0, -0.1f);
        }
      }

      // The sound plays even when the opponent cannot receive hits.
      AudioManager.PlaySoundStatic("PetDragon_Attack1");
    }

    protected override void OnEventAttack2()
    {
      base.OnEventAttack2();

      var opponent_Receive = opponent.GetComponent<ICharacter_Receive>();
      if (opponent_Receive != null)
      {
        opponent_Receive.Hit(damageAttack1, gameObject, timeAttack);
      }
    }

    protected override void OnEventAttack3()
    {
      base.OnEventAttack3();

      var opponent_Receive = opponent.GetComponent<ICharacter_Receive>();
      if (opponent_Receive != null)
      {
        opponent_Receive.Hit(damageAttack1, gameObject, timeAttack);
      }
    }

    protected override void OnStartAttack1()
    {
      base.OnStartAttack1();
    }

    protected override void OnStartAttack2()
    {
      base.OnStartAttack2();
    }

    protected override void OnStartAttack3()
    {
      base.OnStartAttack3();
    }
  }
}
