/*
 * Extends Army_Control with soldier behaviour. A level change also refills health and swaps the
 * skin, selection and the shield go to Soldier_Display, and the tower links are stored in
 * Soldier_Data.
 */
using UnityEngine;

namespace soldier
{
    public class Soldier_Control : Army_Control
    {
        private Soldier_Display soldier_Display;
        private Soldier_Data soldier_Data;

        protected override void Awake()
        {
            base.Awake();
            soldier_Display = GetComponent<Soldier_Display>();
            soldier_Data = GetComponent<Soldier_Data>();
        }

        public override int Level
        {
            get { return base.Level; }
            set
            {
                base.Level = value;
                // Every level change, even one to the same level, restores full health.
                Hp = MaxHp;
                soldier_Display.SetSkin(value);
            }
        }

        public void Selected(bool selected)
        {
            soldier_Display.Selected(selected);
        }

        public ITowerLand iTowerLand { get => soldier_Data.iTowerLand; set => soldier_Data.iTowerLand = value; }
        public ITowerSoldier iTowerSoldier { get => soldier_Data.iTowerSoldier; set => soldier_Data.iTowerSoldier = value; }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            // Removal also clears the selection marker and any running shield, so the object
            // starts clean if it is used again.
            Selected(false);
            soldier_Display.ResetParam();
        }

        public void CallShieldHellFire(float time)
        {
            soldier_Display.CallShieldHellFire(time);
        }
    }
}
