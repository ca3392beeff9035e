/*
 * Gates a body part's collider and blood bar on a list of other parts. The part can be hit only
 * when it is asked to be active and every listed part is dead, or when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonBossBodyPart_Activation : MonoBehaviour
{
    [SerializeField] private List<DragonBossBodyPart_Control> parts;

    private DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private BoxCollider2D boxCollider;
    private bool active;

    private void Awake()
    {
        boxCollider = GetComponent<BoxCollider2D>();
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public bool Active
    {
        get => active;
        set
        {
            var indexAlive = parts.FindIndex(x => x.isLife());
            active = value && (parts.Count == 0 || indexAlive == -1);
            dragonBossBodyPart_Control.ActiveBlood(active && dragonBossBodyPart_Control.isLife());
            boxCollider.enabled = active;
            // The getter returns the requested value, not the gated one. While a listed part is
            // alive, Active reads true even though the collider stays off.
            active = value;
        }
    }

}
