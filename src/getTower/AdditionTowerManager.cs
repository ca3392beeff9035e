/*
 * Runs one shop slot for a tower type. It loads the tower's data, shows its icon and cost, greys
 * itself out when locked or unaffordable, and spawns a pooled tower whose building charges the
 * cost. Start applies the serialized type, reads the lock state from GameSetup.openTowers by
 * towerIndex, and subscribes SetState to money changes. Select and ResetParam switch the map's
 * build hint and the selection marker together.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using map;

namespace getTower
{
    public class AdditionTowerManager : MonoBehaviour, IAdditionManager
    {
        [SerializeField] private int towerIndex;
        [SerializeField] private Camera cameraView;
        [SerializeField] private GameObject selectedObj;
        [SerializeField] private TextMeshPro costText;
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private GameObject lockObj;
        private GameObject towerSource;
        private List<GameObject> listTower = new List<GameObject>();
        [SerializeField] private tower.TypeTower TypeTower;
        public tower.TypeTower typeTower
        {
            get => TypeTower;
            set
            {
                // The asset is found by the enum name, so each TowerDatabase under Resources must
                // be named exactly like its TypeTower value.
                var data = Resources.Load<TowerDatabase>(value.ToString());
                towerSource = data.towerSource;
                icon.sprite = data.iconGetTower;
                cost = data.dataInit.cost;
                costText.text = cost.ToString();
                // Affordability is checked again at once because the cost has just changed.
                SetState(this.gamePlay_Control().Money);
                TypeTower = value;
            }
        }
        private int cost;
        private bool Active
        {
            get => active;
            set
            {
                // Full colour shows only when the slot is both affordable and unlocked; otherwise
                // the text is grey and _EffectAmount is set to 1.
                var color = value && Open ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1);

                costText.faceColor = color;
                icon.material.SetFloat("_EffectAmount", value && Open ? 0 : 1);
                active = value;
            }
        }

        private bool active;
        private bool open;
        public bool Open
        {
            get => open;
            set
            {
                open = value;
                lockObj.SetActive(!Open);
                var color = value && active ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1);

                costText.faceColor = color;
                icon.material.SetFloat("_EffectAmount", value && active ? 0 : 1);
            }
        }

        void Start()
        {
            ResetParam();
            typeTower = TypeTower;
            Open = GameSetup.openTowers[towerIndex];
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }


        public GameObject CreateItem()
        {
            var towerObj = StaticFunc.PoolingObj(listTower, towerSource);
            // The object can come from the pool, so the level and both extra levels are reset
            // before it is shown.
            towerObj.GetComponent<ITower>().Level = 1;
            towerObj.GetComponent<ITower>().LevelExtra1 = 0;
            towerObj.GetComponent<ITower>().LevelExtra2 = 0;
            towerObj.GetComponent<tower.TowerAddition>().onBuildTower = () =>
            {
                // Money is taken only when the tower is actually built, and cost is read at that
                // moment.
                this.gamePlay_Control().Money -= cost;
            };
            towerObj.SetActive(true);

            return towerObj;
        }
        public void Select()
        {
            this.map_Sub().HintBuildTower(typeTower, true);
            selectedObj.SetActive(true);
        }
        public void ResetParam()
        {
            this.map_Sub().HintBuildTower(typeTower, false);
            selectedObj.SetActive(false);
        }

        public bool CanGet()
        {
            // A slot can be taken only when it is unlocked and the money covers the cost.
            return Open && Active;
        }
        public float zItemMove => -1f;
        public Camera cameraMoveObj => cameraView;

        public int countTimes => 1;
        private void SetState(int money)
        {
            Active = cost <= money;
        }

    }
}
