/*
 * Ranged soldier attack. On a new opponent it walks only as far as needed to bring the target
 * within reach, then turns, plays the attack and returns to idle. The hit itself is dealt when the
 * Spine attack event fires, using the current damage and a random gun sound.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace soldier
{
    public class SoldierBomb_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string stateAttack;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        private float damage
        {
            get
            {
                return army_Control.armyData.damage;
            }
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            var bodyOpponent = opponent.GetComponent<ICharacter_Body>();
            Vector3 posMove = opponent.transform.position;

            // The soldier moves at most its reach on x. A soldier at x 0 with an opponent at x 3,
            // ranger 1 and body size 1 gives maxDis 1.5 and a stop at x 1.5. An opponent at x 1
            // gives maxDis 1, so the soldier keeps its x.
            float maxDis = Mathf.Abs(transform.position.x - posMove.x);
            maxDis = Mathf.Min(maxDis, ranger + bodyOpponent.sizeBody / 2);

            posMove.x = posMove.x > transform.position.x ? posMove.x - maxDis : posMove.x + maxDis;
            moveToAttack = false;

            army_Control.MoveTo(posMove, (bool isSuccess) =>
            {
                moveToAttack = true;
                // If attacking became impossible during the move, the soldier stays put without
                // starting the attack animation.
                if (!canAttack) return;

                army_Control.RotateFollow(opponent.transform.position); //Xoay theo huong doi thu

                army_Control.CallAnimation(stateAttack, false); // Goi animation

                army_Control.AddAnimation(stateIdle, true);
            });
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                // Damage is read when the event fires, so it matches the data at that moment.
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                // The integer Random.Range excludes its maximum, so one of Soldier_Gun1 to
                // Soldier_Gun3 plays.
                AudioManager.PlaySoundStatic("Soldier_Gun" + Random.Range(1,4));
            }
        }
    }
}
