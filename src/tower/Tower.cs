/*
 * A tower: its kind's data by level (TowerDatabase, Resources "<TypeTower>") and the plot it is
 * built on. Subclasses act on Build and on a level change.
 */
using UnityEngine;

namespace tower
{
    public class Tower : MonoBehaviour, ITower
    {
        [SerializeField] private TypeTower typeTower;

        protected TowerDatabase database;
        protected towerLand.TowerLand towerLand;
        private int level;

        public TypeTower TypeTower => typeTower;
        public int LevelExtra1 { get; set; }
        public int LevelExtra2 { get; set; }
        public int MaxLevel => database.data.Length;
        protected TowerDatabase.DataTower data => database.data[level - 1];

        public int Level
        {
            get => level;
            set
            {
                level = value;
                OnLevel();
            }
        }

        protected virtual void Awake()
        {
            database = Resources.Load<TowerDatabase>(typeTower.ToString());
        }

        protected virtual void OnLevel()
        {
        }

        /// <summary>
        /// The tower stands on the plot, just in front of it.
        /// </summary>
        public virtual void Build(towerLand.TowerLand towerLand)
        {
            this.towerLand = towerLand;
            transform.position = towerLand.position + new Vector3(0, 0, -0.1f);
        }
    }
}
