/*
 * Summons two soldiers at a chosen point and damages opponents where each one lands. If the point
 * overlaps a wall collider, Action only shows effect 0 there. Otherwise Action stores the point
 * and plays the skill animation. The animation's event starts CallSoldier, which places two pooled
 * soldiers 0.2 seconds apart. Each soldier gets a landing effect and a hit on opponents within 0.5
 * of it. Action sets isUseSkill and the end of the skill animation clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace hero
{
    public class HeroFire_Skill2 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateSkill;
        [SerializeField]
        [Spine.Unity.SpineEvent]
        string eventSkill;
        [SerializeField]
        GameObject soldierSource;
        [SerializeField]
        LayerMask layerWall;

        /// <summary>
        /// Pool handed to StaticFunc.PoolingObj on every spawn; the list lives as long as this
        /// component, across casts.
        /// </summary>
        List<GameObject> listSoldier = new List<GameObject>();
        [SerializeField]
        LayerMask layerOpponent;

        Vector3 positionSkill = Vector3.zero;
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
                StartCoroutine(CallSoldier());
            }
        }

        void OnComplete(Spine.TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
            }
        }

        private float damage
        {
            get
            {
                return GetValueOfSkill(2);
            }
        }

        private float ranger
        {
            get
            {
                return 0.5f;
            }
        }

        bool isPain
        {
            get
            {
                // Gated on skill-1 level above 13, the same threshold and the same timePain that
                // HeroFire_Skill1 uses for its Pain.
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
        public override void Action(Vector3 position, float timeSkill)
        {
            if (!StaticFunc.HasCollider(position, layerWall))
            {
                base.Action(position, timeSkill);
                positionSkill = position;
                hero_Control.ForceAnimation(stateSkill, false, 1f);
                hero_Control.RotateFollow(position);
                isUseSkill = true;
                AudioManager.PlaySoundStatic("HeroFireSkill2");
            }
            else
            {
                GameObject obj = CallEffect.Call(0);
                obj.SetActive(true);
                obj.transform.position = position;
            }
        }

        IEnumerator CallSoldier()
        {
            for (int i = 0; i < 2; i++)
            {
                // The x offset is (i - 0.5) * 0.4: i = 0 gives -0.2 and i = 1 gives +0.2, so the
                // pair stands 0.4 apart, centred on the chosen point.
                Vector3 toPos = positionSkill + new Vector3(i - 0.5f, 0f, 0f) * 0.4f;
                GameObject soldier = StaticFunc.PoolingObj(listSoldier, soldierSource);
                soldier.SetActive(true);
                // z copies y before Init and posStand, so both receive the adjusted position
                // rather than the raw one.
                toPos.z = toPos.y;
                soldier.GetComponent<ArmyInMap_Init>().Init(toPos);
                soldier.GetComponent<ISoldier>().posStand = toPos;

                GameObject eff = CallEffect.Call(35);
                eff.SetActive(true);
                eff.transform.position = toPos + new Vector3(0f, 0f, -0.1f);

                Collider2D[] cols = Physics2D.OverlapCircleAll(toPos, ranger, layerOpponent);
                for (int j = 0; j < cols.Length; j++)
                {
                    ICharacter character = cols[j].GetComponent<ICharacter>();
                    if (character != null && hero_Control.isInListCanAttack(cols[j].gameObject))
                    {
                        character.Hit(damage, gameObject, 0f);
                        if (isPain)
                        {
                            character.Pain(timePain);
                        }
                    }
                }
                // The pause separates the two spawns: the second soldier and its hit come 0.2
                // seconds after the first.
                yield return new WaitForSeconds(0.2f);
            }
        }

    }
}
