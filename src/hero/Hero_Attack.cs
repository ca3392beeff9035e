/*
 * Hero attack rules layered on Army_Attack: attacking is blocked while either hero skill is in
 * use, and the crit chance comes from the merged rune data.
 */
using UnityEngine;

namespace hero
{
  public class Hero_Attack : Army_Attack
  {
    protected Hero_Control hero_Control;

    protected override void Awake()
    {
      base.Awake();
      hero_Control = GetComponent<Hero_Control>();
    }

    protected override bool canAttack { get { return base.canAttack && !hero_Control.IsUseSkill; } }
    protected virtual float ratioCrit { get { return hero_Control.RuneData.RatioCrit; } }
    protected bool hasCrit{ get{ return StaticFunc.RandomProbability(ratioCrit); } }
  }
}
