/*
 * Takes a melee soldier's stats for a level from its tower through iTowerSoldier, which must be
 * set before this runs, and copies the move speed from them into speedMoveMaster.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Data : Soldier_Data
    {
        private Soldier_Control soldier_Control;
        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public override void SetDataWithLevel(int level)
        {
            armyData = soldier_Control.iTowerSoldier.GetDataSoldierWithLevel(level);
            speedMoveMaster = armyData.speedMove;
        }
    }
}
