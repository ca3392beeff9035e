/*
 * An enemy: walks its road lane point by point at its speed (slowed when slowed), stops while it
 * cannot move (idle while stunned; a kind's own action plays its own animation), and calls back at
 * the lane's end. Move sets the road state the spawners read.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class Enemy_Control : Character_Control
{
    [SerializeField, SpineAnimation] private string stateRun;
    [SerializeField, SpineAnimation] private string stateIdle;

    private Enemy_WaitAttack enemy_WaitAttack;
    private Action onEndOfRoad;
    private bool isMove;

    public TypeCharacterMove TypeRoad { get; private set; }
    public int IndexRoad { get; private set; }
    public int IndexLane { get; private set; }
    public int indexCurrent { get; private set; }
    public List<Vector3> ListPoint { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        enemy_WaitAttack = GetComponent<Enemy_WaitAttack>();
    }

    public override void Init()
    {
        base.Init();
        Hp = MaxHp;
        isMove = false;
        CallAnimation(stateIdle, true);
    }

    public EnemyData enemyData => characterData as EnemyData;

    public bool isAttacking => hasOpponent;

    public virtual bool canAttack => isLife() && !Affected;

    public override bool canMove => base.canMove && !enemy_WaitAttack.isWaiting;

    public void Move(TypeCharacterMove typeMove, int indexRoad, int indexLane, int indexPointStart, Action onEndOfRoad)
    {
        TypeRoad = typeMove;
        IndexRoad = indexRoad;
        IndexLane = indexLane;
        indexCurrent = indexPointStart;
        ListPoint = this.map_Sub().GetPointsInRoad(typeMove, indexRoad, indexLane);
        this.onEndOfRoad = onEndOfRoad;
        isMove = true;
    }

    private void Update()
    {
        if (!isMove) return;
        if (!canMove)
        {
            if (isLife() && Affected) CallAnimation(stateIdle, true);
            return;
        }
        CallAnimation(stateRun, true, ratioSpeed);
        Vector3 target = ListPoint[indexCurrent];
        RotateFollow(target);
        transform.position = Vector3.MoveTowards(transform.position, target, enemyData.speedMove * ratioSpeed * Time.deltaTime);
        if (transform.position == target)
        {
            indexCurrent++;
            if (indexCurrent == ListPoint.Count)
            {
                isMove = false;
                onEndOfRoad();
            }
        }
    }

    /// <summary>
    /// Tints one Spine slot (a shield flashing red).
    /// </summary>
    public void SetSlotColor(string slot, Color color) => character_Animation.SetSlotColor(slot, color);

    public override void Die()
    {
        isMove = false;
        base.Die();
    }

    public override void DestroyCharacter()
    {
        isMove = false;
        onEndOfRoad = null;
        base.DestroyCharacter();
    }
}
