/*
 * Runs the knight's normal attack. AttackOpponent walks the knight to a standing point beside the
 * target. On arrival it plays either a random attack animation or, when the intrinsic-1 roll
 * succeeds, the special one, and then queues idle. OnEvent deals the hits from animation events:
 * one target, a shaped spread, or a small blast at posAttackIntrinsic1. Damage rises while the
 * shield skill is up and crits double it. From skill-1 level 14, repeated hits on the same target
 * shorten timeAttack.
 */
using UnityEngine;
using Spine;

namespace hero
{
    public class HeroKnight_Attack : Hero_Attack
    {
        int ratioIntrinsic1 = 40;
        bool isIntrinsic1
        {
            get
            {
                // Each read re-rolls the chance, so every attack start gets a fresh roll against
                // ratioIntrinsic1.
                return hero_Control.GetLevelSkill(0) > 13 && StaticFunc.RandomProbability(ratioIntrinsic1);
            }
        }
        bool isIntrinsic2
        {
            get
            {
                return hero_Control.GetLevelSkill(1) > 13;
            }
        }

        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string[] stateAttacks;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateIdle;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateAttack_Intrinsic1;
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateAttack_Spread;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventAttack;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventAttack_Intrinsic1;
        [SerializeField]
        Collider2D colAttackSpread;
        [SerializeField]
        Transform posAttackIntrinsic1;

        /// <summary>
        /// Consecutive hits on the current target; zeroed when the target changes and by
        /// ResetParam.
        /// </summary>
        int countAttackOneTarget;

        GameObject oldOpponent;

        HeroKnight_Control heroKnight_Control;

        protected override void Awake()
        {
            base.Awake();
            heroKnight_Control = GetComponent<HeroKnight_Control>();
        }

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEvent(OnEvent);
        }

        protected float GetValueOfSkill()
        {
            return PropertySkillHero.GetPropertySkill(hero_Control.typeHero, 1, hero_Control.GetLevelSkill(1));
        }

        float damage
        {
            get
            {
                // The skill-1 value is added only while HeroKnight_Control reports the shield up:
                // base 50 plus a skill value of 30 gives 80 per hit during the shield.
                return hero_Control.heroData.damage + (heroKnight_Control.isSkill1 ? GetValueOfSkill() : 0f);
            }
        }
        protected override float timeAttack
        {
            get
            {
                // The divisor grows by 0.2 per counted hit and caps at 2. Three hits give 1.6, so
                // timeAttack becomes base / 1.6; five or more hits halve it.
                return base.timeAttack / Mathf.Min(1f + countAttackOneTarget * 0.2f, 2f);
            }
        }


        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (Extension.Contains(stateAttacks, trackEntry.Animation.Name) && e.Data.Name == eventAttack)
            {
                // The target is captured before hitting, so the intrinsic-2 tracking below
                // compares the same object even after a spread attack.
                GameObject opponent = this.opponent;
                if (trackEntry.Animation.Name == stateAttack_Spread)
                {
                    float ranger = 1.5f;
                    Collider2D[] cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        // Spread hits need both the 1.5 circle around posCheckAttack and a
                        // position inside colAttackSpread, so the collider's shape decides the
                        // real area.
                        if (StaticFunc.InCollider(cols[i].transform.position, colAttackSpread))
                        {
                            NormalHitOpponent(cols[i].gameObject);
                        }
                    }
                }
                else
                { 
                    NormalHitOpponent(opponent);
                }


                // The counter only changes while intrinsic 2 is on; below that level it keeps its
                // last value.
                if (isIntrinsic2)
                {
                    if (opponent != oldOpponent)
                    {
                        oldOpponent = opponent;
                        countAttackOneTarget = 0;
                    }

                    countAttackOneTarget++;
                }
                AudioManager.PlaySoundStatic("HeroKnight_Attack" + UnityEngine.Random.Range(1, 4).ToString());
            }

            if (trackEntry.Animation.Name == stateAttack_Intrinsic1 && e.Data.Name == eventAttack_Intrinsic1)
            {
                float ranger = 0.5f;
                Collider2D[] cols = Physics2D.OverlapCircleAll(posAttackIntrinsic1.position, ranger, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    // Distance is measured to each collider's transform. A body whose edge touches
                    // the circle but whose centre lies outside it is skipped.
                    if (Vector3.Distance(cols[i].transform.position, posAttackIntrinsic1.position) < ranger)
                    {
                        NormalHitOpponent(cols[i].gameObject);
                    }
                }
                GameObject eff = CallEffect.Call(30);
                eff.SetActive(true);
                eff.transform.position = posAttackIntrinsic1.position + new Vector3(0f, 0f, 5f);

                AudioManager.PlaySoundStatic("HeroKnight_Intrinsic1");
            }
        }

        void NormalHitOpponent(GameObject opponent)
        {
            bool hasCrit = this.hasCrit;
            // A crit doubles the value and also triggers PopTextEff(3) on the target that was hit.
            float damage = this.damage * (hasCrit ? 2 : 1);
            ICharacter character = opponent.GetComponent<ICharacter>();
            if (character != null)
            {
                character.Hit(damage, gameObject, timeAttack);
            }
            if (hasCrit && character != null)
            {
                character.PopTextEff(3);
            }
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character = opponent.GetComponent<ICharacter_Body>();
            Vector3 toPoint = opponent.transform.position;
            
            // The knight stands ranger plus half the body width away, on its own side of the
            // target. Example: target x = 5, knight x = 2, ranger 0.5 and sizeBody 1 give x = 4.
            toPoint.x = toPoint.x > transform.position.x ? toPoint.x - ranger - character.sizeBody / 2f : toPoint.x + ranger + character.sizeBody / 2f;

            moveToAttack = false;
            army_Control.MoveTo(toPoint, (bool isMove) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);
                    string stateAttack = null;
                    if (isIntrinsic1)
                    {
                        stateAttack = stateAttack_Intrinsic1;
                    }
                    else
                    stateAttack = stateAttacks[Random.Range(0, stateAttacks.Length)];
                    // Playback speed is clip duration / timeAttack, never below 1. A 1.2 s clip
                    // with timeAttack 0.6 plays at 2x, while a long timeAttack keeps normal speed.
                    hero_Control.CallAnimation(stateAttack, false, Mathf.Max(hero_Control.GetDuration(stateAttack) / timeAttack, 1f), false);
                    hero_Control.AddAnimation(stateIdle, true, 1f);
                }
            });
        }

        public override void ResetParam()
        {
            base.ResetParam();
            countAttackOneTarget = 0;
        }
    }
}
