/*
 * Adds the shield from HeroKnight_Skill1 to the knight's controller. While IsShield is true, every
 * incoming Hit still reaches the base handler, but with zero loss. isSkill1 exposes the same flag
 * so the attack component can add its bonus damage.
 */
using UnityEngine;

namespace hero
{
    public class HeroKnight_Control : Hero_Control
    {
        HeroKnight_Skill1 heroKnight_Skill1;

        protected override void Awake()
        {
            base.Awake();
            heroKnight_Skill1 = GetComponent<HeroKnight_Skill1>();
        }

        public override void Hit(float loss, GameObject attacker, float timeAttack)
        {
            if (heroKnight_Skill1.IsShield)
            {
                loss = 0f;
            }
            base.Hit(loss, attacker, timeAttack);
        }

        public bool isSkill1
        {
            get
            {
                return heroKnight_Skill1.IsShield;
            }
        }
    }
}
