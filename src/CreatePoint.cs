/*
 * Lays evenly spaced pooled dot objects along the curve sampled by the sibling GeneratePoint, and
 * groups them by road. Awake treats each child with a TargetMap_Control as a flag and makes one
 * dot list per flag. Start then walks the curve, dropping a dot every `distance` units into the
 * current road's list. The road index moves on when the current curve target lies within the
 * distance already walked of the next flag. Dot creation stops once the index reaches
 * StaticData.mapCurrent - 1. AllListPointObj exposes the grouped dots.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CreatePoint : MonoBehaviour {

	[SerializeField]
	private float distance = 0.1f;
	[SerializeField]
	private float epsilon = 0.001f;
	private List<Vector3> listPoint = new List<Vector3>();
	private List<GameObject> listPointObj = new List<GameObject>();

    [SerializeField]
    private GameObject pointObjSource;

    public List<GameObject>[] AllListPointObj {
        get { return allListPointObj; }
    }

    private Transform[] allFlags;
    private List<GameObject>[] allListPointObj;

    void Awake() {

        // Needs a GeneratePoint on the same object; reading listPoint here samples the curve once
        // for play mode.
        listPoint = GetComponent<GeneratePoint>().listPoint;

        List<Transform> flags = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) {
            if (transform.GetChild(i).GetComponent<TargetMap_Control>()) {
                flags.Add(transform.GetChild(i));
            }
        }
        allFlags = flags.ToArray();
        // Number of heads equal number of flags
        allListPointObj = new List<GameObject>[allFlags.Length];
        for (int i = 0; i < allListPointObj.Length; i++) {
            allListPointObj[i] = new List<GameObject>();
        }
    }

    void Start () {
        CreateAllPoint();
    }

    void CreateAllPoint() {
        float distanceCurrent = 0;
        // Assumes the curve has at least one point, because listPoint[0] is read with no check.
        Vector3 posCurrent = listPoint[0];
        int roadCurrent = 0;
        int mapCurrent = StaticData.mapCurrent;
        for (int i = 1; i < listPoint.Count; i++) {
            while (posCurrent != listPoint[i]) {
                // The step is capped at the gap left to the next dot, so dots fall exactly
                // `distance` apart even across curve points. For example, with distance 0.1 and
                // 0.07 already walked, this moves at most 0.03. If the curve point comes first,
                // distanceCurrent carries over into the next segment.
                Vector3 posNext = Vector3.MoveTowards(posCurrent, listPoint[i], distance - distanceCurrent);
                distanceCurrent += Vector3.Distance(posCurrent, posNext);
                posCurrent = posNext;

                // Check if exceeded the road
                if (roadCurrent + 1 < allListPointObj.Length && Vector2.Distance(listPoint[i], allFlags[roadCurrent + 1].position) < distanceCurrent) {
                    roadCurrent++;
                    // With mapCurrent 3, creation ends as soon as the third road (index 2) is
                    // entered. With mapCurrent 1 this never matches, because roadCurrent is at
                    // least 1 after the increment.
                    if (roadCurrent == mapCurrent - 1) {
                        return;
                    }
                }

                // Create new dot if run distance enough
                if (Mathf.Abs(distanceCurrent - distance) < epsilon) {
                    // Create object
                    GameObject pointObj = StaticFunc.PoolingObj(listPointObj, pointObjSource);
                    pointObj.SetActive(true);
                    // The dot sits 0.1 off the curve point on z.
                    pointObj.transform.position = posCurrent + new Vector3(0, 0, 0.1f);
                    pointObj.transform.SetParent(transform);
                    allListPointObj[roadCurrent].Add(pointObj);
                    
                    // Reset distance
                    distanceCurrent = 0;
                }
            }
        }
    }
}
