/*
 * Copies y into z, in the editor on every gizmo draw and, when runTime is set, every frame in
 * play, so depth follows height.
 */
using UnityEngine;

public class InitPosition2D : MonoBehaviour
{
    [SerializeField]
    private bool runTime;
    // Update is called once per frame
    void Update()
    {
        if (runTime) {
            Vector3 v = transform.position;
            v.z = v.y;
            transform.position = v;
        }
    }

    private void OnDrawGizmos()
    {
        Vector3 v = transform.position;
        v.z = v.y;
        transform.position = v;
    }
}
