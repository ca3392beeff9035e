using System.Collections.Generic;
using UnityEngine;

public class Bezier : MonoBehaviour {

    // Void Generate List Point

    public static List<Vector3> GetListPointCurve (Transform[] flags, float jump) {
        Vector3[] listPosFlag = new Vector3[flags.Length];

        for (int i = 0; i < flags.Length; i++) {
            listPosFlag[i] = flags[i].position;
        }

        return GetListPositionCurve(listPosFlag, jump);
	}
    /// <summary>
    /// Bézier of degree Count-1 with every flag as a control point; t runs from 0 and stays below
    /// 1, so jump 0.25 samples t at 0, 0.25, 0.5 and 0.75.
    /// </summary>
    public static List<Vector3> GetListPointCurve2 (List<Vector3> flags, float jump) {
        List<Vector3> listCurvePoint = new List<Vector3>();

        int n = flags.Count - 1;
        for (float j = 0; j < 1; j += jump) {
            Vector3 P = Vector3.zero;
            float t = j;
            for (int i = 0; i <= n; i++) {
                
                float temp1 = Mathf.Pow(1 - t, n - i);
                float temp2 = Mathf.Pow(t, i);
                P += temp1 * temp2 * flags[i] * Combination(i, n);
            }
            // z copies y, so points lower on screen get smaller z.
            P.z = P.y;
            listCurvePoint.Add(P);
        }

        return listCurvePoint;
    }

    /// <summary>
    /// Builds countRoad variants, each with every flag independently jittered up to ±density in x
    /// and y.
    /// </summary>
    public static List<Vector3>[] GetArrayListPointCurve(Transform[] flags, float jump, int countRoad, float density) {
        List<Vector3>[] allRoad = new List<Vector3>[countRoad];
        for (int i = 0; i < countRoad; i++) {
            allRoad[i] = new List<Vector3>();
            Vector3[] listPosFlag = new Vector3[flags.Length];
            for (int j = 0; j < flags.Length; j++) {
                listPosFlag[j] = flags[j].position + new Vector3(Random.Range(-density, density), Random.Range(-density, density), 0);
            }
            // Replaces the empty list created above.
            allRoad[i] = GetListPositionCurve(listPosFlag, jump);
            for (int j = 0; j < allRoad[i].Count; j++) {
                Vector3 pos = allRoad[i][j];
                pos.z = pos.y;
                allRoad[i][j] = pos;
            }
        }
        return allRoad;
    }

    public static List<Vector3> GetListPositionCurve (Vector3[] _arrPathToDraw, float jump) {
        List<Vector3> listCurvePoint = new List<Vector3>();

        // Catmull Rom
        Vector3[] arrPathCatmulToDraw = PathControlPointGenerator(_arrPathToDraw);

        listCurvePoint.Add(Interp(arrPathCatmulToDraw, 0));
        // Steps are flag count × floor(1/jump); 5 flags with jump 0.3 give 15 steps, 16 points
        // including both ends. A jump above 1 yields only the start point.
        int SmoothAmount = _arrPathToDraw.Length * (int)(1/jump);
        for (int pointInTimeOnCurve = 1; pointInTimeOnCurve <= SmoothAmount; pointInTimeOnCurve++) {
            float value = (float)pointInTimeOnCurve / SmoothAmount;
            listCurvePoint.Add(Interp(arrPathCatmulToDraw, value));
        }

        return listCurvePoint;
    }

    /// <summary>
    /// Returns the path with added start and end control points for a Catmull-Rom spline
    /// </summary>
    /// <param name="path">The complete path array of <see cref="Vector3">positions</see></param>           
    /// <returns><see cref="Vector3"/></returns>
    private static Vector3[] PathControlPointGenerator(Vector3[] path) {
        Vector3[] suppliedPath;
        Vector3[] vector3s;

        //create and store path points:
        suppliedPath = path;

        //populate calculate path;
        int offset = 2;
        vector3s = new Vector3[suppliedPath.Length + offset];
        System.Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

        //populate start and end control points:
        vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
        vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

        //is this a closed, continuous loop? yes? well then so let's make a continuous Catmul-Rom spline!
        if (vector3s[1] == vector3s[vector3s.Length - 2]) {
            Vector3[] tmpLoopSpline = new Vector3[vector3s.Length];
            System.Array.Copy(vector3s, tmpLoopSpline, vector3s.Length);
            tmpLoopSpline[0] = tmpLoopSpline[tmpLoopSpline.Length - 3];
            tmpLoopSpline[tmpLoopSpline.Length - 1] = tmpLoopSpline[2];
            vector3s = new Vector3[tmpLoopSpline.Length];
            System.Array.Copy(tmpLoopSpline, vector3s, tmpLoopSpline.Length);
        }

        return (vector3s);
    }
    /// <summary>
    /// Returns a position between four Vector3 with Catmull-Rom spline algorithm
    /// </summary>
    /// <param name="pts">The complete path array of <see cref="Vector3">positions</see> with control points</param>
    /// <param name="t">The position along the whole path, from 0 to 1</param>
    /// <returns><see cref="Vector3"/></returns>
    private static Vector3 Interp(Vector3[] pts, float t) {
        int numSections = pts.Length - 3;
        // The clamp puts t = 1 at the end of the last section instead of past the array.
        int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
        float u = t * numSections - currPt;

        Vector3 a = pts[currPt];
        Vector3 b = pts[currPt + 1];
        Vector3 c = pts[currPt + 2];
        Vector3 d = pts[currPt + 3];

        // Catmull-Rom with tension 0.5; it passes through b at u = 0 and c at u = 1.
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }

    /// <summary>
    /// Uses double because 13! (6,227,020,800) already exceeds int.
    /// </summary>
    private static double Factorial(int n) {
        double ketqua = 1;
        for (int i = 1; i <= n; i++) {
            ketqua = ketqua * i;
        }
        return ketqua;
    }
    /// <summary>
    /// n choose k; for example C(4,2) = 24 / (2·2) = 6.
    /// </summary>
    private static float Combination(int k, int n) {
        return (float)(Factorial(n) / (Factorial(k) * Factorial(n - k)));
    }
}
