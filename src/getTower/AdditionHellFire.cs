/*
 * The hell fire slot. Dragged onto a plot with a barracks, it sets the plot on hell fire for
 * timeHellFire (its soldiers hit nine times as hard, take no damage and show a shield), then
 * reloads for timeReload. While it is dragged the plots with a barracks hint.
 */
using UnityEngine;

namespace getTower
{
    public class AdditionHellFire : MonoBehaviour, IAdditionManager
    {
        [SerializeField] private Camera cameraView;
        [SerializeField] private GameObject selectedObj;
        [SerializeField] private GameObject reloadObj;
        [SerializeField] private ObjectSkillHero objHellFire;
        [SerializeField] private float timeHellFire = 10f;
        [SerializeField] private float timeReload = 60f;
        private float timeReady;

        private void Start()
        {
            ResetParam();
            objHellFire.onAction = pos =>
            {
                var land = StaticFunc.GetObjAtPosition<towerLand.TowerLand>(pos);
                if (land == null || !land.hasSoldier) return;
                land.HellFire(timeHellFire);
                timeReady = Time.time + timeReload;
            };
        }

        private void Update()
        {
            reloadObj.SetActive(!CanGet());
        }

        public bool CanGet() => Time.time >= timeReady;

        public void Select()
        {
            this.map_Sub().HintHellFire(true);
            selectedObj.SetActive(true);
        }

        public GameObject CreateItem()
        {
            objHellFire.gameObject.SetActive(true);
            return objHellFire.gameObject;
        }

        public void ResetParam()
        {
            this.map_Sub().HintHellFire(false);
            selectedObj.SetActive(false);
        }

        public float zItemMove => -1f;
        public Camera cameraMoveObj => cameraView;
    }
}
