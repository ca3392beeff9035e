/*
 * Acts as the single entry point for the boss's components. It looks up the animation, body,
 * death, init and attack components on the same GameObject and forwards calls to them, so the
 * parts and sub-components depend only on this class. The lookups happen in Awake, which is why
 * the other boss components register their animation callbacks in Start, after every Awake has
 * run. All complete and event delegates attach to the one shared Character_Animation, so every
 * subscriber receives every animation and must filter by name.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class DragonBoss_Control : MonoBehaviour
{
    private Character_Animation character_Animation;
    private DragonBoss_BodyManager dragonBoss_BodyManager;
    private DragonBoss_Die dragonBoss_Die;
    private DragonBoss_Init dragonBoss_Init;
    private DragonBoss_Attack dragonBoss_Attack;

    private void Awake()
    {
        character_Animation = GetComponent<Character_Animation>();
        dragonBoss_BodyManager = GetComponent<DragonBoss_BodyManager>();
        dragonBoss_Die = GetComponent<DragonBoss_Die>();
        dragonBoss_Init = GetComponent<DragonBoss_Init>();
        dragonBoss_Attack = GetComponent<DragonBoss_Attack>();
    }

    public void AddComplete(Spine.AnimationState.TrackEntryDelegate onComplete)
    {
        character_Animation.AddEventComplete(onComplete);
    }


    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        character_Animation.AddEvent(onEvent);
    }

    public void SetDieBody(DragonBoss_BodyManager.BodyType bodyType)
    {
        dragonBoss_BodyManager.SetDieBody(bodyType);
    }

    public void SetSkin(string skinName)
    {
        character_Animation.SetSkin(skinName);
    }

    internal void AddAnimation(string animationName, bool loop)
    {
        character_Animation.AddAnimation(animationName, loop);
    }

    public void CallAnimation(string animationName, bool loop)
    {
        character_Animation.CallAnimation(animationName, loop);
    }

    public void ForceAnimation(string animationName, bool loop)
    {
        character_Animation.ForceAnimation(animationName, loop);
    }

    public void Die()
    {
        dragonBoss_Die.CallDie();
    }

    /// <summary>
    /// The death state lives on DragonBoss_Die, and this property reads and writes that same flag.
    /// </summary>
    public bool isDie { 
        get => dragonBoss_Die.isDie;
        set => dragonBoss_Die.isDie = value;
    }

    internal void CallAttackOpponent(string stateAttack)
    {
        dragonBoss_Attack.CallAttackOpponent(stateAttack);
    }

    public bool IsAttacking(DragonBossBodyPart_Attack partAttack)
    {
        return dragonBoss_Attack.IsAttacking(partAttack);
    }
}
