/*
 * Samples a smooth curve through every child transform using Bezier.GetListPointCurve, and draws
 * it as gizmo lines. In play mode the first non-empty result is cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneratePoint : MonoBehaviour {

	[Range(0.1f, 1), Tooltip("Smooth line")]
	[SerializeField]
	private float jump = 1;

	private List<Vector3> listP = new List<Vector3>();
	public List<Vector3> listPoint {
		get {
			// In the editor the curve is rebuilt on every read, so moved children show at once.
			// During play, later child moves are not reflected.
			if(!Application.isPlaying || listP.Count == 0){
				listP =  Bezier.GetListPointCurve(AllFlags, jump);
			}
			return listP;
		}
	}

	private Transform[] allFlags;

	private void OnDrawGizmos() {
        // The gizmo is drawn only when there are three or more children.
        if (transform.childCount > 2) {
            List<Vector3> list = listPoint;
            for (int i = 0; i < list.Count - 1; i++) {
                Gizmos.DrawLine(list[i], list[i + 1]);
            }
        }
	}

	private Transform[] AllFlags {
		get {
			// Every child counts as a flag here, unlike CreatePoint, which keeps only children
			// with TargetMap_Control.
			allFlags = new Transform[transform.childCount];
			for (int i = 0; i < transform.childCount; i++) {
				allFlags[i] = transform.GetChild(i);
			}
			return allFlags;
		}
	}
}
