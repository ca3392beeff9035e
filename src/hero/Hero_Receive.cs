/*
 * Gives heroes a rune-based chance to ignore a hit. When the roll succeeds the loss becomes 0, but
 * base.Hit still runs.
 */
using UnityEngine;

namespace hero
{
  public class Hero_Receive : Character_Receive
  {
    Hero_Control hero_Control;

    protected override void Awake()
    {
      base.Awake();
      hero_Control = GetComponent<Hero_Control>();
    }

    bool hasPrevent { get { return StaticFunc.RandomProbability(hero_Control.RuneData.RatioPreventDamage); } }

    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
      if (hasPrevent) { loss = 0; }
      base.Hit(loss, attacker, timeAttack);
    }
  }
}
