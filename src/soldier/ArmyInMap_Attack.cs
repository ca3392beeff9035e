/*
 * Melee attack for map soldiers. It walks to the near side of the opponent, stopping at reach plus
 * half the opponent's body. On arrival it attacks with a random animation only if the opponent is
 * still close; otherwise it idles. Damage and sound come from the Spine attack event.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

namespace soldier
{
    public class ArmyInMap_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string[] stateAttacks;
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
            posMove.x = posMove.x > transform.position.x ? posMove.x - ranger - bodyOpponent.sizeBody / 2 : posMove.x + ranger + bodyOpponent.sizeBody / 2;

            // Only x changed, so this distance is reach plus half the body; ranger 0.5 and size 1
            // give 1.
            float distanceMax = Vector3.Distance(posMove, opponent.transform.position);

            moveToAttack = false;
            army_Control.MoveTo(posMove, (bool isSuccess) =>
            {
                moveToAttack = true;
                if (!canAttack) return;

                // The opponent may have moved away. With distanceMax 1, the attack plays only
                // within 2 units; otherwise the soldier idles.
                if (Vector3.Distance(opponent.transform.position, transform.position) < 2 * distanceMax)
                {
                    army_Control.RotateFollow(opponent.transform.position);

                    army_Control.CallAnimation(stateAttacks[Random.Range(0, stateAttacks.Length)], false); // Goi animation

                    army_Control.AddAnimation(stateIdle, true);
                }
                else
                {
                    army_Control.CallAnimation(stateIdle, true);
                }
            });
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                // Plays one of Soldier_Attack1 to Soldier_Attack3.
                AudioManager.PlaySoundStatic("Soldier_Attack" + Random.Range(1,4));
            }
        }
    }
}
