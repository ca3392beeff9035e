/*
 * Casts a targeted fire blast. Action stores the chosen point and plays the skill animation. When
 * the animation's hit event fires, every living, attackable opponent within a radius of 1 of that
 * point is burned and also hit straight away for the skill-1 value. Above skill-1 level 13 each of
 * those opponents also gets Pain for 5 seconds. Action must run before the event because both
 * share the stored point, and the completion callback clears isUseSkill so the hero can act again.
 */
using UnityEngine;

namespace hero
{
    public class HeroFire_Skill1 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateSkill;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventSkill;

        [SerializeField]
        LayerMask layerOpponent;

        /// <summary>
        /// Target point written by Action and read by the hit event; it stays at the origin until
        /// the first cast.
        /// </summary>
        Vector3 positionSkill = Vector3.zero;

        private float ranger
        {
            get
            {
                return 1f;
            }
        }

        private float damage
        {
            get
            {
                return GetValueOfSkill(1);
            }
        }

        /// <summary>
        /// The immediate hit equals the burn value, so a target takes the skill-1 value at once on
        /// top of whatever Burn applies over timeBurn seconds.
        /// </summary>
        private float damageImediate
        {
            get
            {
                return damage;
            }
        }

        float timeBurn
        {
            get
            {
                return 26f;
            }
        }

        bool isPain
        {
            get
            {
                // True only from level 14 up, since the check is a strict greater-than 13.
                return hero_Control.GetLevelSkill(1) > 13;
            }
        }

        float timePain
        {
            get
            {
                return 5f;
            }
        }

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }

        private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventSkill)
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(positionSkill, ranger, layerOpponent);
                GameObject eff = CallEffect.Call(34);
                eff.SetActive(true);
                eff.transform.position = positionSkill + new Vector3(0f, 0f, 5f);
                for (int i = 0; i < cols.Length; i++)
                {
                    ICharacter character = cols[i].GetComponent<ICharacter>();
                    if (character != null && character.isLife() && hero_Control.isInListCanAttack(cols[i].gameObject))
                    {
                        character.Burn(damage, timeBurn, gameObject);
                        character.Hit(damageImediate, gameObject, 0f);
                        if (isPain)
                        {
                            character.Pain(timePain);
                        }
                    }
                }

            }
        }

        void OnComplete(Spine.TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);
            positionSkill = position;
            hero_Control.ForceAnimation(stateSkill, false, 1f);
            hero_Control.RotateFollow(position);
            isUseSkill = true;
            AudioManager.PlaySoundStatic("HeroFireSkill1");
        }
    }
}
