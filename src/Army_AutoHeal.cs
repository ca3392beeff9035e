using System.Collections;
using UnityEngine;

/// <summary>
/// A unit on the player's side heals damageHeal every timeHeal seconds while it has no opponent.
/// </summary>
public class Army_AutoHeal : MonoBehaviour
{
    [SerializeField] private float heal = 10;
    [SerializeField] private float timeHeal = 1;

    private Army_Control army_Control;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    protected virtual float damageHeal => heal;

    private void OnEnable()
    {
        StartCoroutine(HealControl());
    }

    private IEnumerator HealControl()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeHeal);
            if (!army_Control.hasOpponent) army_Control.Heal(damageHeal);
        }
    }
}
