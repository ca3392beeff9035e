/*
 * Attack for soldiers tied to a tower spot. Targets are limited to the spot's area, and damage and
 * attack speed depend on the spot's hell-fire state and on a wizard tower's energy. Level 4 can
 * roll a critical hit for five times damage. Level 5 counts attacks, and every tenth one starts an
 * 8-second strong state during which attacking is blocked. A voice line plays at most once per
 * five seconds across all melee soldiers.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

namespace soldier
{
    public class SoldierMelee_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string stateAttack;
        [SerializeField, SpineAnimation] private string stateCritAttack;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        [SerializeField, SpineEvent] private string eventCrit;
        private SoldierMelee_Control soldierMelee_Control;

        /// <summary>
        /// No attacks start while the strong state is active.
        /// </summary>
        protected override bool canAttack { get => base.canAttack && !soldierMelee_Control.isStrong; }
        protected override Vector3 posCheckAttack
        {
            get
            {
                // The tower spot's flag point replaces the base value.
                return soldierMelee_Control.iTowerLand.posFlagSoldier;
            }
        }
        int countAttack;
        public int CountAttack
        {
            get => countAttack; set
            {
                // Reaching 10 wraps the count to 0 and starts an 8-second strong state, so this
                // happens on every tenth counted attack.
                if (value == 10)
                {
                    value = 0;
                    soldierMelee_Control.Strong(8);
                }
                countAttack = value;
            }
        }
        private float damage
        {
            get
            {
                // Hell fire on the spot multiplies damage by 9.
                return army_Control.armyData.damage * (soldierMelee_Control.iTowerLand.isHellFire ? 9 : 1);
            }
        }

        /// <summary>
        /// Hell fire scales the wait by about 0.833; otherwise wizard energy scales it by 0.25. The
        /// result never drops below the attack animation's length. Example: a base of 1.2 s gives
        /// 1.0 s in hell fire, or 0.3 s with energy, which a 0.5 s animation raises to 0.5 s.
        /// </summary>
        protected override float timeAttack => Mathf.Max(base.timeAttack * (soldierMelee_Control.iTowerLand.isHellFire ? 0.16666f * 5 : 1) * (hasWizartEnergy && !soldierMelee_Control.iTowerLand.isHellFire ? (1 - 0.75f) : 1), army_Control.GetDuration(stateAttack));

        private bool hasWizartEnergy
        {
            get
            {
                // Uses the first wizard tower on this spot; with no wizard tower, or one without
                // energy, there is no bonus.
                var towerWizart = soldierMelee_Control.iTowerLand.listTower.Find(x => x.TypeTower == tower.TypeTower.towerWizart) as ITowerWizart;
                return towerWizart != null ? towerWizart.HasEnergy : false;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            soldierMelee_Control = GetComponent<SoldierMelee_Control>();
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override bool AcceptMultiOpponent(GameObject opponent)
        {
            // Besides the base rule, the opponent must lie within the spot's range plus this
            // soldier's reach plus 0.2 of the spot's position. Example: a spot range of 2 and a
            // reach of 0.5 give 2.7.
            return (base.AcceptMultiOpponent(opponent) &&
             Vector3.Distance(soldierMelee_Control.iTowerLand.position, opponent.transform.position) <= (soldierMelee_Control.iTowerLand.ranger + ranger + 0.2f));
        }

        /// <summary>
        /// Static, so the flag is shared by every melee soldier.
        /// </summary>
        static bool callVoice;
        bool hasCrit;
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            var bodyOpponent = opponent.GetComponent<ICharacter_Body>();
            Vector3 posMove = opponent.transform.position;
            posMove.x = posMove.x > transform.position.x ? posMove.x - ranger - bodyOpponent.sizeBody / 2 : posMove.x + ranger + bodyOpponent.sizeBody / 2;

            moveToAttack = false;
            army_Control.MoveTo(posMove, (bool isSuccess) =>
            {
                moveToAttack = true;
                if (!canAttack) return;

                army_Control.RotateFollow(opponent.transform.position);
                // Crits are rolled only at level 4, and the result picks both the animation and
                // the damage of the next hit event.
                hasCrit = soldierMelee_Control.Level == 4 && StaticFunc.RandomProbability(20);
                army_Control.CallAnimation(!hasCrit ? stateAttack : stateCritAttack, false); // Goi animation

                army_Control.AddAnimation(stateIdle, true);

                if (soldierMelee_Control.Level == 5)
                {
                    // Only level 5 counts attacks toward the strong state.
                    CountAttack++;
                }
            });

            if (!callVoice)
            {
                callVoice = true;
                AudioManager.PlaySoundStatic("SoldierMelee_Voice" + Random.Range(1, 9));
                // Clearing the shared flag after 5 s lets any soldier play the next voice.
                Invoke("CallVoiceReset", 5);
            }
        }

        private void CallVoiceReset()
        {
            callVoice = false;
        }

        private void OnDestroy()
        {
            // A soldier destroyed before its reset runs (the battle left) clears the shared flag.
            if (IsInvoking("CallVoiceReset")) CallVoiceReset();
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                ICharacter_Receive iOpponent = opponent.GetComponent<ICharacter_Receive>();
                // Hell fire and crit stack, so a damage of 10 becomes 450.
                float damageLast = damage * (hasCrit ? 5 : 1);
                iOpponent.Hit(damageLast, gameObject, timeAttack);
                AudioManager.PlaySoundStatic("Soldier_Attack" + Random.Range(1, 4));
            }

            if (e.Data.Name == eventCrit)
            {
                if (opponent)
                {
                    // The opponent may be gone by the time the crit event fires, so it is checked
                    // first.
                    opponent.GetComponent<ICharacter_Receive>().PopTextEff(3);
                }
            }
        }

        public override void ResetParam()
        {
            base.ResetParam();
            // The reset goes through the setter, and 0 never starts the strong state.
            CountAttack = 0;
        }
    }
}
