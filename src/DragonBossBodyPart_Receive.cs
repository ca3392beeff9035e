/*
 * Adds a stun reaction to hits on a body part that is alive and has no current target.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class DragonBossBodyPart_Receive : Character_Receive
{
    [SerializeField, SpineAnimation] private string stateHit;
    private DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private int countHit = 0;

    protected override void Awake()
    {
        base.Awake();
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
        base.Hit(loss, attacker, timeAttack);
        if(dragonBossBodyPart_Control.isLife() && !dragonBossBodyPart_Control.isAttacking)
        {
            countHit++;
            // The threshold is drawn again on each hit, from 5 to 14. The stun can come on the 6th
            // hit at the earliest and is certain by the 15th.
            if(countHit > UnityEngine.Random.Range(5, 15))
            {
                countHit = 0;
                AudioManager.PlaySoundStatic("BossDragon_Stun");
                dragonBossBodyPart_Control.ForceAnimation(stateHit, false);
            }
        }
    }
}
