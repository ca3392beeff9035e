/*
 * Flies the object in a straight line to a point and calls onMoveTo on arrival, leaving any damage
 * or effect to the caller.
 */
using UnityEngine;

public class FireBallHeroDevil : MonoBehaviour
{
    private StraightMove straightMove = null;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, System.Action onMoveTo)
    {
        straightMove.Move(pos, onMoveTo);
    }

}
