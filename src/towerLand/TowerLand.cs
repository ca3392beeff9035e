/*
 * A tower plot. It holds one tower of each kind: a kind it does not hold yet is built on it, one it
 * holds is raised a level, up to the kind's last. Its soldiers keep to the flag and to ranger around
 * the plot. Enemy_LockTower locks its towers for a while; hell fire makes its soldiers hit nine
 * times as hard and take no damage for a while.
 */
using System.Collections.Generic;
using UnityEngine;

namespace towerLand
{
    public class TowerLand : MonoBehaviour, ITowerLand
    {
        [SerializeField] private float rangerSoldier = 2f;
        [SerializeField] private Transform flagSoldier;
        [SerializeField] private GameObject hintObj;
        [SerializeField] private GameObject hintHellFireObj;
        [SerializeField] private GameObject lockObj;
        private float timeEndHellFire;
        private float timeEndDisable;

        public List<ITower> listTower { get; } = new List<ITower>();
        public Vector3 position => transform.position;
        public float ranger => rangerSoldier;
        public Vector3 posFlagSoldier => flagSoldier.position;
        public bool isHellFire => timeEndHellFire > Time.time;
        public bool isDisable => timeEndDisable > Time.time;

        private tower.Tower GetTower(tower.TypeTower typeTower)
        {
            return (tower.Tower)listTower.Find(x => x.TypeTower == typeTower);
        }

        public bool CanBuild(tower.TypeTower typeTower)
        {
            var same = GetTower(typeTower);
            return same == null || same.Level < same.MaxLevel;
        }

        /// <summary>
        /// A kind the plot holds already is raised a level, and the dropped tower goes back to the
        /// pool.
        /// </summary>
        public void Build(tower.Tower newTower)
        {
            var same = GetTower(newTower.TypeTower);
            if (same != null)
            {
                same.Level++;
                newTower.gameObject.SetActive(false);
                return;
            }
            listTower.Add(newTower);
            newTower.Build(this);
        }

        public void DisableTower(float time)
        {
            timeEndDisable = Time.time + time;
            lockObj.SetActive(true);
            CancelInvoke("EndDisable");
            Invoke("EndDisable", time);
        }

        private void EndDisable()
        {
            lockObj.SetActive(false);
        }

        public void HintBuildTower(tower.TypeTower typeTower, bool hint)
        {
            hintObj.SetActive(hint && CanBuild(typeTower));
        }

        public bool hasSoldier => GetTower(tower.TypeTower.towerSoldier) != null;

        public void HintHellFire(bool hint)
        {
            hintHellFireObj.SetActive(hint && hasSoldier);
        }

        public void HellFire(float time)
        {
            timeEndHellFire = Time.time + time;
            ((tower.TowerSoldier)GetTower(tower.TypeTower.towerSoldier)).CallShieldHellFire(time);
        }
    }
}
