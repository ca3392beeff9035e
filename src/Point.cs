/*
 * Draws an editor gizmo sphere of the set color and radius at this object's position.
 */
using UnityEngine;

public class Point : MonoBehaviour {
    [SerializeField]
    Color c = Color.white;
    [SerializeField]
    float r;

    private void OnDrawGizmos() {
        Gizmos.color = c;
        Gizmos.DrawSphere(transform.position, r);
    }
}
