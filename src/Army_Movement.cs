/*
 * Walks a unit on the player's side to its destination at its speed (slowed when slowed) along the
 * path its agent finds around the walls, playing the run state, then idle on arrival; it waits
 * while the unit cannot move.
 */
using Spine.Unity;
using UnityEngine;

public class Army_Movement : MonoBehaviour
{
    [SerializeField, SpineAnimation] protected string stateRun;
    [SerializeField, SpineAnimation] protected string stateIdle;

    protected Army_Control army_Control;
    private Army_Data army_Data;
    protected NavAgent nav;
    private Vector3 destination;
    private int waypoint;
    private bool isMove;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
        army_Data = GetComponent<Army_Data>();
        nav = new NavAgent(transform);
    }

    protected virtual void Start()
    {
    }

    public float SpeedMove => army_Control.armyData.speedMove * army_Control.ratioSpeed;

    public float speedMoveMaster => army_Data.speedMoveMaster;

    public virtual Vector3 MoveTo(Vector3 destination)
    {
        this.destination = destination;
        nav.SetDestination(destination);
        waypoint = 1;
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

    protected void RotateFollow(Vector2 target) => army_Control.RotateFollow(target);

    private void Update()
    {
        if (!isMove || !army_Control.canMove) return;
        Vector3 to = waypoint < nav.path.Length - 1 ? (Vector3)nav.path[waypoint] : destination;
        to.z = destination.z;
        RotateFollow(to);
        army_Control.CallAnimation(stateRun, true, army_Control.ratioSpeed);
        transform.position = Vector3.MoveTowards(transform.position, to, SpeedMove * Time.deltaTime);
        if (transform.position != to) return;
        if (to != destination)
        {
            waypoint++;
            return;
        }
        army_Control.CallAnimation(stateIdle, true);
        OnMoveTo(true);
    }
}
