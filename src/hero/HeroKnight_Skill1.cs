/*
 * Raises a timed shield. Action stores timeSkill and plays the skill animation. Only the
 * animation's event starts IEAction, which shows effObj and sets IsShield for timeSkill seconds,
 * then clears both. HeroKnight_Control reads IsShield to zero incoming damage. ResetParam stops a
 * running shield and clears the flag and the effect at once.
 */
using System.Collections;
using UnityEngine;

namespace hero
{
    public class HeroKnight_Skill1 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateSkill;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventSkill;

        [SerializeField]
        GameObject effObj;

        /// <summary>
        /// Duration from the latest Action; a second cast before the event overwrites it.
        /// </summary>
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
            AudioManager.PlaySoundStatic("HeroKnight_Skill1");
        }

        /// <summary>
        /// Only IEAction and ResetParam change this, so readers see it true from the animation
        /// event onward, not from Action.
        /// </summary>
        public bool IsShield { get; private set; }

        IEnumerator IEAction()
        {
            effObj.SetActive(true);
            IsShield = true;
            yield return new WaitForSeconds(timeSkill);
            effObj.SetActive(false);
            IsShield = false;
        }

        public override void ResetParam()
        {
            base.ResetParam();
            StopAllCoroutines();
            effObj.SetActive(false);
            IsShield = false;
        }
    }
}
