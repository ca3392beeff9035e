/*
 * Shows a body part's blood bar only while its health is above zero and the part is active.
 */
using UnityEngine;

public class DragonBossBodyPart_Display : Character_Display
{
    private DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private void Awake()
    {
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public override void SetPercentBloodBar(float percent)
    {
        base.SetPercentBloodBar(percent);
        ActiveBlood(percent > 0 && dragonBossBodyPart_Control.Active);
    }
}
