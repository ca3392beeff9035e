using System;
using reward;
using UnityEngine;

namespace map
{
    /// <summary>
    /// A map's battle (Resources "MapPlay/Map&lt;n&gt;"): the map object, start gold and lives, the
    /// waves in order, and the reward of each level (difficulty).
    /// </summary>
    public class MapPlayData : ScriptableObject
    {
        public GameObject map;
        public int money;
        public int healthy;
        public Wave[] waves;
        public RewardEndGame[] rewards;

        /// <summary>
        /// timeWait: seconds before the wave comes by itself; each group spawns timeSpawn apart.
        /// </summary>
        [Serializable]
        public class Wave
        {
            public float timeWait;
            public EnemyInWave[] enemies;
        }

        [Serializable]
        public class EnemyInWave
        {
            public EnemyData enemy;
            public int count;
            public int road;
            public float timeSpawn = 1;
        }
    }
}
