/*
 * Gives scene-wide static access to map queries through Instance, passing each one to the
 * Map_Control on the same object. Road lookups index the cached road table by movement type, then
 * road, then lane.
 */
using System.Collections.Generic;
using UnityEngine;

namespace map
{
    public class Map_Sub : MonoBehaviour
    {
        public static Map_Sub Instance;
        private Map_Control map_Control;

        private void Awake()
        {
            // Each copy that wakes overwrites Instance, so only the last one can be reached.
            Instance = this;
            map_Control = GetComponent<Map_Control>();
        }

        public List<ITowerLand> ListTowerLand => map_Control.ListTowerLand;

        public List<Vector3> GetPointsInRoad(TypeCharacterMove typeMove, int indexRoad, int indexLane)
        {
            // A typeMove with no roads throws KeyNotFoundException, and an out-of-range road or
            // lane index also throws.
            return ListRoad[typeMove][indexRoad][indexLane];
        }

        public int maxRoad(TypeCharacterMove typeMove)
        {
            // Valid indexRoad values for GetPointsInRoad run from 0 to this count minus one.
            return ListRoad[typeMove].Count;
        }

        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad => map_Control.ListRoad;

        public void HintBuildTower(tower.TypeTower typeTower, bool hint)
        {
            map_Control.HintBuildTower(typeTower, hint);
        }

        public void HintHellFire(bool hint)
        {
            map_Control.HintHellFire(hint);
        }

        public Transform PosInitHero => map_Control.PosInitHero;
    }
}
