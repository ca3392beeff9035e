/*
 * Replaces walking with a teleport when the path is long. MoveTo asks the base movement for a
 * target. If the wizard is beyond the stopping distance and the path is longer than
 * distanceCheckAttack or is -1, it stops walking. It then queues teleport-start, teleport-end (or
 * the attacking end from skill-0 level 14) and idle. Completion callbacks move the transform to
 * endPoint after teleport-start, and after either end clip they clear tele and report arrival
 * through OnMoveTo(true). The attacking end deals 1000 damage to living opponents within 0.5 on
 * its event.
 */
using UnityEngine;

namespace hero
{
    public class HeroWizart_Movement : Army_Movement
    {
        Hero_Control hero_Control;
        bool tele;

        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateTeleStart;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateTeleEnd;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateTeleEndAttack;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventAttack;

        [SerializeField]
        LayerMask layerOpponent;

        /// <summary>
        /// Destination shared between MoveTo and the teleport-start completion; its z mirrors y as
        /// set in MoveTo.
        /// </summary>
        Vector3 endPoint = Vector3.zero;
        protected override void Awake()
        {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEventComplete(OnCompleteAnimation);
            army_Control.AddEvent(OnEvent);
        }

        private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateTeleEndAttack && e.Data.Name == eventAttack)
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, 0.5f, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    ICharacter character = cols[i].GetComponent<ICharacter>();
                    if (character != null && character.isLife())
                    {
                        character.Hit(damage, gameObject, 0f);
                    }
                }
            }
        }

        private void OnCompleteAnimation(Spine.TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateTeleStart)
            {
                // The position jumps only here, after the start clip finishes, so the wizard stays
                // in place while that clip plays.
                transform.position = endPoint;
            }
            if (trackEntry.Animation.Name == stateTeleEnd || trackEntry.Animation.Name == stateTeleEndAttack)
            {
                tele = false;
                OnMoveTo(true);
            }
        }

        bool isIntrinsic1
        {
            get
            {
                return hero_Control.GetLevelSkill(0) > 13;
            }
        }

        float damage
        {
            get
            {
                return 1000f;
            }
        }

        public bool isTele
        {
            get
            {
                return tele;
            }
        }
        public override Vector3 MoveTo(Vector3 destination)
        {
            if (army_Control.canMove)
            {
                Vector3 toPos = base.MoveTo(destination);
                if (Vector3.Distance(transform.position, destination) > nav.stoppingDistance)
                {
                    if (nav.distanceMove > army_Control.armyData.distanceCheckAttack || nav.distanceMove == -1f)
                    {
                        // For -1, the transform is placed at the destination just long enough for
                        // nav to compute from there, then restored, so toPos becomes nav.endPoint.
                        if (nav.distanceMove == -1f)
                        {
                            toPos = destination;
                            Vector3 oldPos = transform.position;
                            transform.position = destination;
                            nav.SetDestination(destination);
                            toPos = nav.endPoint;
                            transform.position = oldPos;
                        }
                        StopMove();
                        army_Control.CallAnimation(stateTeleStart, false, 1f, true);
                        // Queue order matters: the end clip must follow the start clip, because
                        // the jump happens when the start clip completes.
                        army_Control.AddAnimation(isIntrinsic1 ? stateTeleEndAttack : stateTeleEnd, false, 1f);
                        army_Control.AddAnimation(stateIdle, true, 1f);
                        tele = true;
                    }
                }

                toPos.z = toPos.y;
                endPoint = toPos;
                return toPos;
            }
            else
            {
                // When army_Control reports it cannot move, the current position is returned and
                // no movement or animation is queued.
                return transform.position;
            }
        }

        public void ResetParam()
        {
            tele = false;
        }
    }
}
