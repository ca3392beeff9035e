/*
 * A barracks: once built it sends one soldier to each post around its plot's flag (posStands are
 * offsets from the flag), and a soldier removed after dying comes back from the tower after
 * timeReborn. The living soldiers take the tower's level (full health and the level's skin)
 * whenever it changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace tower
{
    public class TowerSoldier : Tower, ITowerSoldier
    {
        [SerializeField] private GameObject soldierSource;
        [SerializeField] private Vector3[] posStands;
        [SerializeField] private float timeReborn = 10f;
        private List<GameObject> listSoldier = new List<GameObject>();

        public ITowerLand iTowerLand => towerLand;

        public ArmyData GetDataSoldierWithLevel(int level) => database.data[level - 1].soldier;

        private IEnumerable<GameObject> soldiers => listSoldier.Where(x => x.activeSelf && x.GetComponent<ICharacter>().isLife());

        public override void Build(towerLand.TowerLand towerLand)
        {
            base.Build(towerLand);
            foreach (var posStand in posStands) CallSoldier(posStand);
        }

        protected override void OnLevel()
        {
            foreach (var soldier in soldiers) soldier.GetComponent<Army_Control>().Level = Level;
        }

        private void CallSoldier(Vector3 posStand)
        {
            var obj = StaticFunc.PoolingObj(listSoldier, soldierSource);
            obj.transform.position = transform.position;
            obj.SetActive(true);
            var soldier = obj.GetComponent<ISoldier>();
            soldier.iTowerLand = towerLand;
            soldier.iTowerSoldier = this;
            soldier.posStand = towerLand.posFlagSoldier + posStand;
            soldier.Init();
            obj.GetComponent<Army_Control>().Level = Level;
            soldier.AddActionOnDestroy(() => StartCoroutine(Reborn(posStand)));
        }

        private IEnumerator Reborn(Vector3 posStand)
        {
            yield return new WaitForSeconds(timeReborn);
            CallSoldier(posStand);
        }

        public void CallShieldHellFire(float time)
        {
            foreach (var soldier in soldiers) soldier.GetComponent<ISoldier>().CallShieldHellFire(time);
        }
    }
}
