/*
 * Runs the wizard's ranged attack with pooled fireballs. AttackOpponent moves the wizard to a
 * point within range of the target and plays the attack animation on arrival. The animation event
 * fires a pooled FireBall carrying the computed damage, and its collision callback adds splash
 * damage and crit text depending on the result and skill levels. canAttack is false while
 * HeroWizart_Control reports a teleport, so arriving during one starts no animation.
 */
using UnityEngine;
using System.Collections.Generic;

namespace hero
{
    public class HeroWizart_Attack :  Hero_Attack
    {
        /// <summary>
        /// Pool of fireballs handed to StaticFunc.PoolingObj; entries stay in the list between
        /// attacks.
        /// </summary>
        List<GameObject> listWeapon = new List<GameObject>();

        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateAttack;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateIdle;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventAttack;

        HeroWizart_Control heroWizart_Control;

        [SerializeField]
        GameObject weaponSource;
        [SerializeField]
        Transform positionAttack;

        protected override void Awake()
        {
            base.Awake();
            heroWizart_Control = GetComponent<HeroWizart_Control>();
        }

        protected override void Start()
        {
            base.Start();
            heroWizart_Control.AddEvent(OnEvent);
        }

        protected override bool canAttack
        {
            get
            {
                return base.canAttack && !heroWizart_Control.isTele;
            }
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character = opponent.GetComponent<ICharacter_Body>();
            // MoveTowards goes from the target toward the wizard by ranger plus half the body size
            // and never passes the wizard. A wizard already that close gets its own position as
            // toPoint.
            Vector3 toPoint = Vector3.MoveTowards(opponent.transform.position, transform.position, ranger + character.sizeBody / 2f);

            moveToAttack = false;
            heroWizart_Control.MoveTo(toPoint, (bool isMove) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    heroWizart_Control.RotateFollow(opponent.transform.position);
                    // Speed is clip duration over timeAttack with a floor of 1, so the attack
                    // never plays slower than normal speed.
                    heroWizart_Control.CallAnimation(stateAttack, false, Mathf.Max(hero_Control.GetDuration(stateAttack) / timeAttack, 1f), true);
                    heroWizart_Control.AddAnimation(stateIdle, true, 1f);
                }
            });

        }


        float damage
        {
            get
            {
                return heroWizart_Control.heroData.damage;
            }
        }

        bool isIntrinsic2
        {
            get
            {
                return heroWizart_Control.GetLevelSkill(1) > 13;
            }
        }

        [SerializeField]
        LayerMask layerOpponent;

        bool isIntrinsic3
        {
            get
            {
                return heroWizart_Control.GetLevelSkill(2) > 13;
            }
        }


        void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateAttack && e.Data.Name == eventAttack)
            {
                GameObject opponent = this.opponent;
                GameObject weapon = StaticFunc.PoolingObj(listWeapon, weaponSource);
                weapon.SetActive(true);
                weapon.transform.position = positionAttack.position;

                bool hasCrit = this.hasCrit;
                // Example: base damage 100 becomes 200 on a crit, and 400 against a target that
                // cannot move when intrinsic 3 is on.
                float damage = this.damage * (hasCrit ? 2 : 1);
                if (isIntrinsic3 && !opponent.GetComponent<ICharacter>().canMove)
                {
                    damage *= 2f;
                }
                weapon.GetComponent<FireBall>().Fire(gameObject, opponent, damage);
                // Assigned on every shot, replacing any callback left on the pooled fireball; it
                // captures this shot's damage, weapon and opponent.
                weapon.GetComponent<FireBall>().onCollision = delegate ()
                {
                    if (isIntrinsic2)
                    {
                        GameObject effFireCollider = CallEffect.Call(24);
                        effFireCollider.SetActive(true);
                        effFireCollider.transform.position = weapon.transform.position + new Vector3(0f, 0f, -0.001f);
                        // Splash of radius 0.3 at the fireball's position on impact. Each living
                        // opponent inside takes half the shot's damage, e.g. 200 from a 400 shot,
                        // and the main target can be caught here too.
                        Collider2D[] cols =Physics2D.OverlapCircleAll(weapon.transform.position, 0.3f, layerOpponent);
                        for (int i =0; i < cols.Length; i++)
                        {
                            ICharacter character = cols[i].GetComponent<ICharacter>();
                            if (character != null && character.isLife())
                            {
                                character.Hit(damage / 2f, gameObject, 0f);
                            }
                        }
                    }
                    if (hasCrit)
                    {
                        opponent.GetComponent<ICharacter>().PopTextEff(3);
                    }

                    AudioManager.PlaySoundStatic("HeroWizartNormalAttack");
                };
            }
        }
    }
}
