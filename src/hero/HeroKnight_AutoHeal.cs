/*
 * Boosts the knight's automatic healing: once GetLevelSkill(2) exceeds 13, damageHeal is five
 * times the base value, so 20 becomes 100.
 */
using UnityEngine;

namespace hero
{
    public class HeroKnight_AutoHeal : Hero_AutoHeal
    {
        float ratioHeal = 5f;

        bool isIntrinsic3
        {
            get
            {
                return hero_Control.GetLevelSkill(2) > 13;
            }
        }

        protected override float damageHeal
        {
            get
            {
                return base.damageHeal * (isIntrinsic3 ? ratioHeal : 1f); 
            }
        }
    }
}
