using System;
using UnityEngine;

/// <summary>
/// A tower kind (Resources "&lt;TypeTower&gt;"): its prefab, its build-bar icon and its data per
/// level. dataInit is level 1's, whose cost the build bar charges for building or raising it.
/// </summary>
public class TowerDatabase : ScriptableObject
{
    public GameObject towerSource;
    public Sprite iconGetTower;
    public DataTower[] data;

    public DataTower dataInit => data[0];

    /// <summary>
    /// bullet: the projectile the level fires; timeEffect: the stun (any value above 0 turns on
    /// the cannon's 2 s stun) or the ghost's dizzy time; soldier: a barracks' soldiers at the level.
    /// </summary>
    [Serializable]
    public class DataTower
    {
        public int cost;
        public float damage;
        public float ranger;
        public float timeAttack;
        public float timeEffect;
        public GameObject bullet;
        public ArmyData soldier;
    }
}
