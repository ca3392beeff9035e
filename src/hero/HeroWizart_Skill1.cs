/*
 * Moves the wizard to a chosen point, then strikes around it. Action is ignored while the skill is
 * running. If the point overlaps a wall, Action only shows effect 0 there. Otherwise it disables
 * attacking, starts the move and records the returned point as posStand. Only when the move
 * reports isMove true does the skill start and its animation play; else attacking is enabled
 * again. The animation event hits living, attackable opponents within 1 of where the wizard
 * stands, and completion clears isUseSkill and re-enables attacking.
 */
using UnityEngine;

namespace hero
{
    public class HeroWizart_Skill1 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateSkill;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventSkill;

        [SerializeField]
        LayerMask layerOpponent;

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
            // Resolved by layer name at Start; if no layer is named Wall the mask is empty and no
            // point counts as a wall.
            layerWall = LayerMask.GetMask("Wall");
        }

        LayerMask layerWall;

        private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateSkill && e.Data.Name == eventSkill)
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(posAtk, 1f, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    ICharacter character = cols[i].GetComponent<ICharacter>();
                    if (character != null && character.isLife() && hero_Control.isInListCanAttack(cols[i].gameObject))
                    {
                        character.Hit(damage, gameObject, 0f);
                    }
                }
            }
        }

        void OnComplete(Spine.TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
                hero_Control.SetCanAttack(true);
            }
        }


        float damage
        {
            get
            {
                return GetValueOfSkill(1);
            }
        }

        Vector3 posAtk
        {
            get
            {
                // Read when the hit event fires, so the area is centred on the wizard after the
                // move, not on the requested point.
                return transform.position; 
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            if (!isUseSkill)
            { 
                if (!StaticFunc.HasCollider(position, layerWall))
                {
                    hero_Control.SetCanAttack(false);
                    hero_Control.posStand = hero_Control.MoveTo(position, delegate (bool isMove)
                    {
                        if (isMove)
                        {
                            isUseSkill = true;
                            base.Action(position, timeSkill);
                            hero_Control.ForceAnimation(stateSkill, false, 1f);
                            AudioManager.PlaySoundStatic("HeroWizartSkill1");
                        }
                        else hero_Control.SetCanAttack(true);
                    });
                }
                else
                {
                    GameObject obj = CallEffect.Call(0);
                    obj.SetActive(true);
                    obj.transform.position = position;
                }
            }
        }
    }
}
