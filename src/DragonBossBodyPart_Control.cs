/*
 * Controller for one boss body part, built on Character_Control. Init refills health from the
 * data's maxHp and starts the attack loop. Active is delegated to the activation gate. Destroying
 * the part also switches it off and resets its attack state.
 */
using UnityEngine;

public class DragonBossBodyPart_Control : Character_Control
{
    private DragonBossBodyPart_Activation dragonBossBodyPart_Activation;
    private DragonBossBodyPart_Attack dragonBossBodyPart_Attack;

    protected override void Awake()
    {
        base.Awake();
        dragonBossBodyPart_Activation = GetComponent<DragonBossBodyPart_Activation>();
        dragonBossBodyPart_Attack = GetComponent<DragonBossBodyPart_Attack>();
    }

    public override void Init()
    {
        base.Init();
        Hp = MaxHp;
        dragonBossBodyPart_Attack.Init();
    }

    public bool Active
    {
        get => dragonBossBodyPart_Activation.Active;
        set => dragonBossBodyPart_Activation.Active = value;
    }

    public override float MaxHp { get => characterData.maxHp; }

    public bool isAttacking { get => dragonBossBodyPart_Attack.hasOpponent; }

    public override void DestroyCharacter()
    {
        base.DestroyCharacter();
        Active = false;
        dragonBossBodyPart_Attack.ResetParam();
    }

}
