/*
 * Deals damage over time around the knight. Action stores timeSkill and plays the skill animation.
 * Its event starts IEAction, which hits every ICharacter_Receive within a radius of 1 of the
 * knight once per second. Each tick deals damageSkill / timeSkill, so for a whole-number timeSkill
 * the ticks add up to the skill-2 value. ResetParam hides the effect and stops the coroutine.
 */
using UnityEngine;
using System.Collections;

namespace hero
{
    public class HeroKnight_Skill2 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateSkill;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventSkill;

        [SerializeField]
        GameObject effObj;

        [SerializeField]
        LayerMask layerOpponent;

        float timeSkill;
        protected override void Start()
        {
            base.Start();
            hero_Control.AddEvent(OnEvent);
            hero_Control.AddEventComplete(OnComplete);
        }


        void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateSkill && e.Data.Name == eventSkill)
            {
                StartCoroutine(IEAction());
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
            isUseSkill = true;
            this.timeSkill = timeSkill;
            hero_Control.ForceAnimation(stateSkill, false, 1f);
            AudioManager.PlaySoundStatic("HeroKnight_Skill2");
        }

        /// <summary>
        /// Read from the transform on every tick, so the damage area follows the knight as it
        /// moves.
        /// </summary>
        Vector2 posCheck
        {
            get
            {
                return transform.position;
            }
        }

        float rangerSkill
        {
            get
            {
                return 1f;
            }
        }

        float damageSkill
        {
            get
            {
                return GetValueOfSkill(2);
            }
        }

        IEnumerator IEAction()
        {
            effObj.SetActive(true);
            float t = 0f;
            // t counts ticks, not seconds. timeSkill 3 gives ticks at t = 0, 1 and 2, one second
            // apart, each dealing damageSkill / 3; timeSkill 2.5 also gives three ticks.
            while (t < timeSkill)
            {
                t++;
                Collider2D[] cols = Physics2D.OverlapCircleAll(posCheck, rangerSkill, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    ICharacter_Receive character = cols[i].GetComponent<ICharacter_Receive>();
                    if (character != null)
                    {
                        character.Hit(damageSkill / timeSkill, gameObject, 0f);
                    }
                }
               yield return new WaitForSeconds(1f);
            }
            effObj.SetActive(false);
        }

        public override void ResetParam()
        {
            base.ResetParam();
            effObj.SetActive(false);
            // Stopping coroutines ends a running IEAction before its last line, which is why
            // effObj is hidden explicitly just above.
            StopAllCoroutines();
        }
    }
}
