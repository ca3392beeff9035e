/*
 * Shared pet attack logic on Army_Attack. Start subscribes to the army control's animation event
 * and start callbacks. When eventAttack fires or an animation begins, the animation's name picks
 * which of three virtual hooks runs. Subclasses fill in the hooks and use GetRandomStateAttack to
 * pick an attack animation by weight.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace pet
{
  public class Pet_Attack : Army_Attack
  {
    [SerializeField, SpineAnimation] protected string stateAttack1, stateAttack2, stateAttack3, stateIdle;
    [SerializeField, SpineEvent] protected string eventAttack;
    /// <summary>
    /// Relative weights, not percentages: their sum is the range of the roll.
    /// </summary>
    [SerializeField] int seedAttack1, seedAttack2, seedAttack3;

    protected override void Start()
    {
      base.Start();
      army_Control.AddEvent(OnEvent);
      army_Control.AddEventStart(OnStart);
    }

    protected override void AttackOpponent(GameObject opponent)
    {
      base.AttackOpponent(opponent);
    }

    protected string GetRandomStateAttack()
    {
      // With weights 2, 1, 1 the roll is 0 to 3: 0 or 1 picks attack 1, 2 picks attack 2 and 3
      // picks attack 3. If all weights are 0, Range returns 0 and attack 3 is chosen.
      var seed = UnityEngine.Random.Range(0, seedAttack1 + seedAttack2 + seedAttack3);

      if (seed < seedAttack1) { return stateAttack1; }
      if (seed < seedAttack1 + seedAttack2) { return stateAttack2; }
      return stateAttack3;
    }

    void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
      // Events with other names, or from animations other than the three attack states, are
      // ignored.
      if (e.Data.Name == eventAttack)
      {
        if (trackEntry.Animation.Name == stateAttack1) { OnEventAttack1(); }
        if (trackEntry.Animation.Name == stateAttack2) { OnEventAttack2(); }
        if (trackEntry.Animation.Name == stateAttack3) { OnEventAttack3(); }
      }
    }

    protected virtual void OnEventAttack1(){}
    protected virtual void OnEventAttack2(){}
    protected virtual void OnEventAttack3(){}

    void OnStart(TrackEntry trackEntry)
    {
      if (trackEntry.Animation.Name == stateAttack1) { OnStartAttack1(); }
      if (trackEntry.Animation.Name == stateAttack2) { OnStartAttack2(); }
      if (trackEntry.Animation.Name == stateAttack3) { OnStartAttack3(); }
    }

    protected virtual void OnStartAttack1(){}
    protected virtual void OnStartAttack2(){}
    protected virtual void OnStartAttack3(){}
  }
}
