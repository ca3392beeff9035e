/*
 * Coordinates the attacks of the body parts. A part asks for its attack animation, and when that
 * animation fires the attack event, the part whose stateAttack matches the playing animation deals
 * its hit.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class DragonBoss_Attack : MonoBehaviour
{
    [SerializeField] private List<DragonBossBodyPart_Attack> parts_Attack;
    [SerializeField, SpineAnimation] private string stateIdle;
    [SerializeField, SpineEvent] private string eventAttack;
    private DragonBoss_Control dragonBoss_Control;

    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        dragonBoss_Control.AddEvent(OnEvent);
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if(e.Data.Name == eventAttack)
        {
            parts_Attack.Find(x => x.stateAttack == trackEntry.Animation.Name).AttackOpponent();
        }
    }

    public bool IsAttacking(DragonBossBodyPart_Attack partAttack)
    {
        // Returns true when any other part holds an opponent; parts check this so that only one of
        // them attacks at a time.
        return parts_Attack.FindIndex((x) => x.hasOpponent && x != partAttack) != -1;
    }

    public void CallAttackOpponent(string stateAttack)
    {
        dragonBoss_Control.CallAnimation(stateAttack, false);
        // Idle is queued so the boss returns to it after the attack animation ends.
        dragonBoss_Control.AddAnimation(stateIdle, true);
    }
}
