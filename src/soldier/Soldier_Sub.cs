/*
 * Adds soldier actions on top of Army_Sub and implements ISoldier by passing selection, the shield
 * and the tower links to the Soldier_Control on the same object.
 */
using UnityEngine;

namespace soldier
{
    public class Soldier_Sub : Army_Sub, ISoldier
    {
        private Soldier_Control soldier_Control;
        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public void Selected(bool selected)
        {
            soldier_Control.Selected(selected);
        }
        /// <summary>
        /// Reads and writes pass straight through, so the values are stored in Soldier_Data and not
        /// here.
        /// </summary>
        public ITowerLand iTowerLand { get => soldier_Control.iTowerLand; set => soldier_Control.iTowerLand = value; }
        public ITowerSoldier iTowerSoldier { get => soldier_Control.iTowerSoldier; set => soldier_Control.iTowerSoldier = value; }

        public void CallShieldHellFire(float time)
        {
            soldier_Control.CallShieldHellFire(time);
        }
    }
}
