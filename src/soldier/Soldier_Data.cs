/*
 * Holds a soldier's links to its tower spot and its tower, and sets every soldier to level 1 after
 * the base initialisation.
 */
using UnityEngine;

namespace soldier
{
    public class Soldier_Data : Army_Data
    {
        public ITowerLand iTowerLand { get; set; }
        public ITowerSoldier iTowerSoldier { get; set; }

        public override void Init()
        {
            base.Init();
            Level = 1;
        }
    }
}
