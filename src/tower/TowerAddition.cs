/*
 * The tower as the build bar's dragged item. Dropped on a plot that can take it, the plot builds
 * or raises it and onBuildTower runs (the build bar charges its cost); dropped anywhere else it
 * goes back to the pool.
 */
using System;
using UnityEngine;

namespace tower
{
    public class TowerAddition : MonoBehaviour, IAddition
    {
        public Action onBuildTower;

        public void Action()
        {
            var tower = GetComponent<Tower>();
            var land = StaticFunc.GetObjAtPosition<towerLand.TowerLand>(transform.position);
            if (land == null || !land.CanBuild(tower.TypeTower))
            {
                Cancel();
                return;
            }
            land.Build(tower);
            if (onBuildTower != null) onBuildTower();
        }

        public void OnDrag()
        {
        }

        public void Cancel()
        {
            gameObject.SetActive(false);
        }
    }
}
