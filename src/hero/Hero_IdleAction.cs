/*
 * Stops the inherited idle action from running while the hero has either skill in use.
 */
using UnityEngine;

namespace hero
{
  public class Hero_IdleAction : Army_ActionIdle
  {
    Hero_Control hero_Control;

    protected override void Awake()
    {
      base.Awake();
      hero_Control = GetComponent<Hero_Control>();
    }

    protected override bool canAction { get { return base.canAction && !hero_Control.IsUseSkill; } }
  }
}
