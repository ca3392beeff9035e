/*
 * Adds the hero's rune heal bonus on top of the inherited auto-heal amount, using the Hero_Control
 * cached in Awake.
 */
using UnityEngine;

namespace hero
{
  public class Hero_AutoHeal : Army_AutoHeal
  {
    protected Hero_Control hero_Control;

    protected override void Awake()
    {
      base.Awake();
      hero_Control = GetComponent<Hero_Control>();
    }

    protected override float damageHeal { get { return base.damageHeal + hero_Control.RuneData.Heal; } }
  }
}
