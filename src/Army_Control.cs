/*
 * A unit on the player's side: its data by level, its walk (Army_Movement) and the stand point it
 * keeps when it has no opponent. Init loads the data first, then starts the life with full health.
 */
using System;
using UnityEngine;

public class Army_Control : Character_Control
{
    protected Army_Data army_Data;
    protected Army_Movement army_Movement;
    private Action<bool> onMoveTo;

    protected override void Awake()
    {
        base.Awake();
        army_Data = GetComponent<Army_Data>();
        army_Movement = GetComponent<Army_Movement>();
    }

    public override void Init()
    {
        army_Data.Init();
        base.Init();
        Hp = MaxHp;
    }

    public ArmyData armyData => army_Data.armyData;

    public virtual int Level
    {
        get => army_Data.Level;
        set => army_Data.Level = value;
    }

    public Vector3 posStand { get; set; }

    /// <summary>
    /// The player may order it (walk, cast): alive, not stunned, not busy.
    /// </summary>
    public bool canControl => canMove;

    public void SetCanAttack(bool canAttack) => ((Army_Attack)character_Attack).SetCanAttack(canAttack);

    /// <summary>
    /// Walks to destination; onMoveTo gets true on arrival. Returns the point walked to.
    /// </summary>
    public virtual Vector3 MoveTo(Vector3 destination, Action<bool> onMoveTo)
    {
        this.onMoveTo = onMoveTo;
        return army_Movement.MoveTo(destination);
    }

    /// <summary>
    /// Army_Movement reports the end of a walk; the callback runs once.
    /// </summary>
    public void OnMoveTo(bool isSuccess)
    {
        var action = onMoveTo;
        onMoveTo = null;
        if (action != null) action(isSuccess);
    }

    public override void DestroyCharacter()
    {
        army_Movement.StopMove();
        onMoveTo = null;
        base.DestroyCharacter();
    }
}
