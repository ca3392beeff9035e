/*
 * Melee attack that always walks to the near side of the opponent, stopping at exactly reach plus
 * half its body. It then faces the opponent and plays a randomly chosen attack. Damage and one of
 * two pan-hit sounds are applied when the Spine attack event fires.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

namespace soldier
{
    public class SoldierGirlDefense_Attack : Army_Attack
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
            // This version always moves: an opponent at x 4 to the right, with ranger 0.5 and body
            // size 1, gives a stop at x 3.
            posMove.x = posMove.x > transform.position.x ? posMove.x - ranger - bodyOpponent.sizeBody / 2 : posMove.x + ranger + bodyOpponent.sizeBody / 2;

            moveToAttack = false;
            army_Control.MoveTo(posMove, (bool isSuccess) =>
            {
                moveToAttack = true;
                if (!canAttack)
                {
                    // The opponent is dropped when attacking became impossible during the move.
                    hasOpponent = false;
                    return;
                }

                army_Control.RotateFollow(opponent.transform.position);

                // The integer Random.Range excludes the length, so any entry of stateAttacks can
                // be picked and none beyond it.
                army_Control.CallAnimation(stateAttacks[Random.Range(0, stateAttacks.Length)], false); // Goi animation

                army_Control.AddAnimation(stateIdle, true);
            });
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                // Plays Soldier_PanHit1 or Soldier_PanHit2.
                AudioManager.PlaySoundStatic("Soldier_PanHit"+Random.Range(1,3));
            }
        }
    }
}
