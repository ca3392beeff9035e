/*
 * Damage intake for melee soldiers. A hit from a flying attacker shows the oppFly effect for 3
 * seconds. The loss is zeroed when the soldier's tower land has hell fire, and cut to a fifth
 * while the soldier is strong.
 */
using UnityEngine;

namespace soldier
{
  public class SoldierMelee_Receive : Character_Receive
  {
    [SerializeField] GameObject oppFly;
    SoldierMelee_Control soldierMelee_Control;

    protected override void Awake()
    {
      base.Awake();
      soldierMelee_Control = GetComponent<SoldierMelee_Control>();
    }

    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
      base.Hit(loss, attacker, timeAttack);

      // The attacker may be absent, so the flying check runs only when one is given.
      if (attacker)
      {
        var attacker_Data = attacker.GetComponent<ICharacter_Data>();
        if (attacker_Data != null && attacker_Data.characterData.typeMove == TypeCharacterMove.fly)
        {
          oppFly.SetActive(true);
          oppFly.GetComponent<Effect>().Life(3);
        }
      }
    }

    protected override void Hit(float loss)
    {
      if (soldierMelee_Control.iTowerSoldier.iTowerLand.isHellFire) { loss = 0; }
      // Keeps 20 percent: a loss of 100 becomes 20.
      if (soldierMelee_Control.isStrong) { loss -= loss * 0.8f; }
      base.Hit(loss);
    }

    public override void ResetParam()
    {
      base.ResetParam();
      oppFly.SetActive(false);
    }
  }
}
