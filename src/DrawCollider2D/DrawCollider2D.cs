/*
 * Draws editor gizmos for a list of points while the object is selected: a line between each
 * consecutive pair and a small sphere on each point, blue for the first and red for the last.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DrawCollider2D
{
    [RequireComponent(typeof(PolygonCollider2D))]
    public class DrawCollider2D : MonoBehaviour {
        Color cLine = new Color32(141,233,135,255);
        Color cStart = Color.blue;
        Color cEnd = Color.red;
        public List<Vector2> listPoint = new List<Vector2>();
        private void OnDrawGizmosSelected() {
            if(listPoint.Count > 0){
                // Walks backward from the last point and stops before index 0, which gets its blue
                // sphere after the loop, so a one-point list draws only that sphere.
                for(int i=listPoint.Count-1; i >0; i--){
                    Gizmos.color = cLine;
                    Vector2 end = listPoint[i];
                    Vector2 start = listPoint[i-1];
                    Gizmos.DrawLine(end, start);
                    if (i == listPoint.Count -1){
                        Gizmos.color = cEnd;
                    }
                    Gizmos.DrawSphere(end, 0.1f);
                }
                Gizmos.color = cStart;
                Gizmos.DrawSphere(listPoint[0], 0.1f);
            }
        }
    }
}
