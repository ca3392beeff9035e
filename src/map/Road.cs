/*
 * One road of the map: its points are the children in order (the road's middle line), and each
 * lane runs beside it, widthLane apart, lane 1 on the line itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace map
{
    public class Road : MonoBehaviour, IRoad
    {
        [SerializeField] private TypeCharacterMove type;
        [SerializeField] private int countLane = 3;
        [SerializeField] private float widthLane = 0.3f;

        public TypeCharacterMove typeMove => type;

        public List<Vector3>[] ListPoint
        {
            get
            {
                var lanes = new List<Vector3>[countLane];
                int count = transform.childCount;
                for (int lane = 0; lane < countLane; lane++)
                {
                    lanes[lane] = new List<Vector3>();
                    float offset = (lane - (countLane - 1) / 2f) * widthLane;
                    for (int i = 0; i < count; i++)
                    {
                        Vector3 prev = transform.GetChild(Mathf.Max(i - 1, 0)).position;
                        Vector3 next = transform.GetChild(Mathf.Min(i + 1, count - 1)).position;
                        Vector3 dir = (next - prev).normalized;
                        lanes[lane].Add(transform.GetChild(i).position + new Vector3(-dir.y, dir.x, 0) * offset);
                    }
                }
                return lanes;
            }
        }
    }
}
