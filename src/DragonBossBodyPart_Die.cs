/*
 * When a body part dies, runs the normal character death and then reports its configured body type
 * to the boss, which decides between a lost leg and death.
 */
using UnityEngine;

public class DragonBossBodyPart_Die : Character_Die
{
    [SerializeField] private DragonBoss_Control dragonBoss_Control;
    [SerializeField] private DragonBoss_BodyManager.BodyType bodyType;

    private DragonBossBodyPart_Control dragonBossBodyPart_Control;

    protected override void Awake()
    {
        base.Awake();
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public override void CallDie()
    {
        base.CallDie();
        dragonBoss_Control.SetDieBody(bodyType);
    }
}
