/*
 * Gathers the map's roads, tower spots and hero start point. Each list is built on its first read
 * and then returned from the cache. Roads come from the children of one serialized parent and are
 * grouped by movement type; tower spots come from a scene-wide search.
 */
using System.Collections.Generic;
using UnityEngine;

namespace map
{
    public class Map_Data : MonoBehaviour
    {
        [SerializeField] private GameObject allRoad;
        [SerializeField] private Transform posInitHero;
        /// <summary>
        /// For each movement type there is one entry per road, and each entry is an array of lanes,
        /// each lane being a list of points.
        /// </summary>
        private Dictionary<TypeCharacterMove, List<List<Vector3>[]>> allListRoad = new Dictionary<TypeCharacterMove, List<List<Vector3>[]>>();
        private List<ITowerLand> listTowerLand = new List<ITowerLand>();

        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad
        {
            get
            {
                // An empty cache starts a scan, so a map with no roads is scanned again on every
                // read.
                if (allListRoad.Count == 0)
                {
                    GetAllRoad();
                }
                return allListRoad;
            }
        }

        public List<ITowerLand> ListTowerLand
        {
            get
            {
                if (listTowerLand.Count == 0)
                {
                    GetListTowerLand();
                }
                return listTowerLand;
            }
        }

        private void GetListTowerLand()
        {
            var towerLands = FindObjectsOfType<towerLand.TowerLand>();
            for (int i = 0; i < towerLands.Length; i++)
            {
                // Each TowerLand found must also carry an ITowerLand component, or the list
                // receives a null entry.
                listTowerLand.Add(towerLands[i].GetComponent<ITowerLand>());
            }
        }

        private void GetAllRoad()
        {
            for (int i = 0; i < allRoad.transform.childCount; i++)
            {
                // Every child of allRoad must have an IRoad. Roads that share a typeMove are
                // appended to one list in child order, so index 0 is the first such child.
                var road = allRoad.transform.GetChild(i).GetComponent<IRoad>();
                if (!allListRoad.ContainsKey(road.typeMove))
                {
                    allListRoad.Add(road.typeMove, new List<List<Vector3>[]>());
                }
                allListRoad[road.typeMove].Add(road.ListPoint);
            }
        }

        public Transform PosInitHero => posInitHero;
    }
}
