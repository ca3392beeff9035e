/*
 * Deals a passive burst around the fire hero each time SkillAction is called. Nothing happens
 * until GetLevelSkill(2) exceeds 13, or while the hero is not alive. Otherwise every ICharacter
 * within a radius of 1 takes half the hero's base damage, and eff is switched on.
 */
using UnityEngine;

namespace hero
{
    public class HeroFire_SkillIntrinsic3 : MonoBehaviour
    {
        bool isIntrinsic3
        {
            get
            {
                return heroFire_Control.GetLevelSkill(2) > 13;
            }
        }

        [SerializeField]
        GameObject eff;
        HeroFire_Control heroFire_Control;

        [SerializeField]
        LayerMask layerOpponent;



        float ranger
        {
            get
            {
                return 1f;
            }
        }

        float damage
        {
            get
            {
                // Example: base damage 80 gives 40 per target; unlike the active skills, no
                // attack-list or alive check is applied to the targets.
                return heroFire_Control.heroData.damage * 0.5f;
            }
        }
        void Awake()
        {
            heroFire_Control = GetComponent<HeroFire_Control>();
        }

        public void SkillAction()
        {
            if (!isIntrinsic3)
            {
                return;
            }
            if (heroFire_Control.isLife())
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, ranger, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    ICharacter character = cols[i].GetComponent<ICharacter>();
                    if (character != null)
                    {
                        character.Hit(damage, gameObject, 0f);
                    }
                }
                eff.SetActive(true);
            }
        }
    }
}
