/*
 * Walks a unit on the player's side straight to its destination at its speed (slowed when slowed),
 * playing the run state, then idle on arrival; it waits while the unit cannot move.
 */
using Spine.Unity;
using UnityEngine;

public class Army_Movement : MonoBehaviour
{
    [SerializeField, SpineAnimation] protected string stateRun;
    [SerializeField, SpineAnimation] protected string stateIdle;

    protected Army_Control army_Control;
    private Vector3 destination;
    private bool isMove;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    public float SpeedMove => army_Control.armyData.speedMove * army_Control.ratioSpeed;

    public virtual Vector3 MoveTo(Vector3 destination)
    {
        this.destination = destination;
        isMove = true;
        return destination;
    }

    public virtual void StopMove()
    {
        isMove = false;
    }

    protected void OnMoveTo(bool isSuccess)
    {
        isMove = false;
        army_Control.OnMoveTo(isSuccess);
    }

    private void Update()
    {
        if (!isMove || !army_Control.canMove) return;
        army_Control.RotateFollow(destination);
        army_Control.CallAnimation(stateRun, true, army_Control.ratioSpeed);
        transform.position = Vector3.MoveTowards(transform.position, destination, SpeedMove * Time.deltaTime);
        if (transform.position == destination)
        {
            army_Control.CallAnimation(stateIdle, true);
            OnMoveTo(true);
        }
    }
}
