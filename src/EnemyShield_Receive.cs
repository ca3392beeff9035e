/*
 * Damage intake for shielded enemies: before normal hit handling, the attacker's ObjectID is
 * checked and damage from matching attackers is reduced, with the shield slot flashing red for 0.1
 * seconds. Hits from attackers without an ObjectID pass through unchanged. ResetParam stops any
 * flash in progress and restores the shield colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class EnemyShield_Receive : Enemy_Receive
{

	/// <summary>
	/// Matching uses Contains, so any id holding these substrings counts.
	/// </summary>
	private string idArrow = "arrow";
	private string idWizart = "wizart";

	[SerializeField]
	[SpineSlot("", "", false, true)]
	private string slotShield;

	public override void Hit(float loss, GameObject attacker ,float timeAttack = 0)
	{
        if (attacker)
        {
			ObjectID objectID = attacker.GetComponent<ObjectID>();
            if (objectID)
            {
                if (objectID.Id.Contains(idArrow))
                {
					// Arrow damage is cancelled completely.
					loss *= 0f;
					BlinkShield();

				}
                if(objectID.Id.Contains(idWizart))
				{
					// Wizart damage is cut to a tenth: a 50-point hit becomes 5. Both checks run,
					// so an id holding both substrings still deals 0.
					loss *= .1f;
					BlinkShield();
                }
            }
        }
		base.Hit(loss, attacker, timeAttack);
	}

	private void BlinkShield()
	{
        // Restarting the flash on every hit keeps an earlier flash from turning the slot white in
        // the middle of a newer one.
        if (blinkAction != null) { StopCoroutine(blinkAction); }
        blinkAction = StartCoroutine(BlinkAction());
	}

    IEnumerator BlinkAction()
    {
        enemy_Control.SetSlotColor(slotShield, Color.red);
		yield return new WaitForSeconds(0.1f);
        enemy_Control.SetSlotColor(slotShield, Color.white);
    }


	private Coroutine blinkAction;


	public override void ResetParam()
	{
		base.ResetParam();
		if (blinkAction != null)
		{
			StopCoroutine(blinkAction);
		}
		// The colour is set to white even if no flash was running, so a reused enemy never starts
		// tinted.
		enemy_Control.SetSlotColor(slotShield, Color.white);
    }
}
