using UnityEngine;

/// <summary>
/// A unit on the player's side as other objects see it: Character_Sub plus its stand point.
/// </summary>
public class Army_Sub : Character_Sub
{
    private Army_Control army_Control;

    protected override void Awake()
    {
        base.Awake();
        army_Control = GetComponent<Army_Control>();
    }

    public bool canControl => army_Control.canControl;

    public Vector3 posStand { get => army_Control.posStand; set => army_Control.posStand = value; }
}
