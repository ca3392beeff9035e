/*
 * Static helpers for object pooling, 2D point and line physics queries, and small vector and
 * random math. Pooled objects are parented under one shared root GameObject that is created on
 * first use.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticFunc : MonoBehaviour {
    static GameObject allPooling;
    public static GameObject PoolingObj(List<GameObject> listPooling, GameObject source) {
        if (!allPooling) {
            allPooling = new GameObject("All Poolling");
        }
        // Returns the first inactive object without activating it, so the caller must call
        // SetActive(true); a new instance is made only when none is free.
        for (int i = 0; i < listPooling.Count; i++) {
            if (!listPooling[i].activeSelf) {
                return listPooling[i];
            }
        }
        GameObject obj = Instantiate(source);
        obj.transform.SetParent(allPooling.transform);
        listPooling.Add(obj);
        return obj;
    }


    /// <summary>
    /// Returns the component T from the first overlapping collider at pos that has one, or
    /// default(T) when none does.
    /// </summary>
    public static T GetObjAtPosition<T>(Vector2 pos) {
        Collider2D[] colls = Physics2D.OverlapPointAll(pos);
        if (colls != null) {
            for (int i = 0; i < colls.Length; i++) {
                if (colls[i].GetComponent<T>() != null) {
                    return colls[i].GetComponent<T>();
                }
            }
        }
        return default(T);
    }
    public static bool InCollider(Vector2 point, Collider2D col) {
        Collider2D[] cols = Physics2D.OverlapPointAll(point);
        foreach (Collider2D col1 in cols) {
            if (col1 == col) {
                return true;
            }
        }
        return false;
    }
    public static bool HasCollider(Vector2 point, LayerMask layerCol) {
        Collider2D[] col = new Collider2D[1];
        // A one-slot buffer is enough, since only whether any collider exists is needed.
        return Physics2D.OverlapPointNonAlloc(point, col, layerCol) > 0;
    }
    public static bool HasCollider(Vector2 point, LayerMask layerCol, out Collider2D colOut) {
        colOut = Physics2D.OverlapPoint(point, layerCol);
        return colOut != null;
    }
    public static bool HasBlocked(Vector2 point1, Vector2 point2, LayerMask layerCol, out Vector2 hitPoint) {
        hitPoint = Vector2.zero;
        RaycastHit2D[] hit = new RaycastHit2D[1];
        // Only the first hit found fits in the one-slot buffer; hitPoint stays zero when the line
        // is clear.
        if (Physics2D.LinecastNonAlloc(point1, point2, hit, layerCol) > 0) {
            hitPoint = hit[0].point;
            return true;
        }
        return false;
    }

    public static Vector3 GetOutSide(Vector3 position, Vector3 positionTarget, float distance) {
        float L = Vector3.Distance(position, positionTarget);
        // Extends the line from position through positionTarget by distance beyond the target:
        // from (0,0,0) to (2,0,0) with distance 1, L is 2 and the result is (3,0,0). The two
        // points must differ, since L divides.
        return (positionTarget - position) * (L + distance) / L + position;
    }

    public static float LookAt(Vector3 posCurrent, Vector3 posLookAt) {
        posLookAt.z = posCurrent.z;
        // Vector2.Angle is unsigned, 0 to 180 degrees from +x; the sign is set below, so a target
        // straight down gives -90.
        float a = Vector2.Angle(posLookAt - posCurrent, Vector2.right);
        if (posLookAt.y < posCurrent.y) {
            a = -a;
        }
        return a;
    }

    public static bool RandomProbability(float percent) {
        // The draw lies in [0, 100], so percent p is true about p times in 100: 50 for draws
        // below 50, 100 for all but a draw of exactly 100.
        return Random.Range(0f, 100f) < percent;
    }
}
