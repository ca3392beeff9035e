using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace towerLand
{
    /// <summary>
    /// A tower plot: the towers built on it; DisableTower switches them off for a while.
    /// </summary>
    public class TowerLand : MonoBehaviour, ITowerLand
    {
        public List<ITower> listTower { get; } = new List<ITower>();

        public void DisableTower(float time)
        {
            StartCoroutine(DisableControl(time));
        }

        private IEnumerator DisableControl(float time)
        {
            var towers = listTower.ConvertAll(x => (Behaviour)x);
            towers.ForEach(x => x.enabled = false);
            yield return new WaitForSeconds(time);
            towers.ForEach(x => x.enabled = true);
        }
    }
}
