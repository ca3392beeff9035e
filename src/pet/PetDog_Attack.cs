/*
 * Dog pet melee attacks. Each of the three attack events deals the army damage to the current
 * opponent if it can receive hits, and each attack's start hook plays that attack's own sound.
 */
using UnityEngine;

namespace pet
{
  public class PetDog_Attack : PetMelee_Attack
  {
    /// <summary>
    /// All three attacks use this same value, with no per-attack multiplier.
    /// </summary>
    public float damageAttack1 { get { return army_Control.armyData.damage; } }

    protected override void OnEventAttack1()
    {
      base.OnEventAttack1();

      // An opponent without an ICharacter_Receive is skipped without a hit.
      var opponent_Receive = opponent.GetComponent<ICharacter_Receive>();
      if (opponent_Receive != null)
      {
        opponent_Receive.Hit(damageAttack1, gameObject, timeAttack);
      }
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

    /// <summary>
    /// Start hooks run from the animation-start callback rather than the attack event, so the sound
    /// is not tied to when damage lands.
    /// </summary>
    protected override void OnStartAttack1()
    {
      base.OnStartAttack1();
      AudioManager.PlaySoundStatic("PetDog_Attack1");
    }

    protected override void OnStartAttack2()
    {
      base.OnStartAttack2();
      AudioManager.PlaySoundStatic("PetDog_Attack2");
    }

    protected override void OnStartAttack3()
    {
      base.OnStartAttack3();
      AudioManager.PlaySoundStatic("PetDog_Attack3");
    }
  }
}
