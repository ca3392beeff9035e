/*
 * Moves a flying unit in a straight line toward a point using StraightMove instead of the base
 * movement, and plays the run animation at a rate scaled to its current speed.
 */
using UnityEngine;
using Spine.Unity;

public class CharacterFly_Movement : Army_Movement
{
    [SerializeField] private bool isRotate;

    private StraightMove straightMove;

    protected override void Awake()
    {
        base.Awake();
        straightMove = GetComponent<StraightMove>();
    }


    public override Vector3 MoveTo(Vector3 destination)
    {
        straightMove.speedMove = SpeedMove;
        // The playback rate is SpeedMove / speedMoveMaster, so a unit slowed to half speed plays
        // its run loop at half rate.
        army_Control.CallAnimation(stateRun, true, SpeedMove / speedMoveMaster, true);

        destination.z = destination.y;

        if (isRotate && Vector3.Distance(transform.position, destination) > 0.5f)
        {
            RotateFollow((Vector2)destination);
        }

        straightMove.Move(destination, ()=> OnMoveTo(true));
        return destination;
    }

    public override void StopMove()
    {
        straightMove.StopMove();
    }
}
