/*
 * Adds the strong state to a melee soldier; the state itself lives in the SoldierMelee_Strong
 * component on the same object. Any new move cancels the strong state first, and removal resets it
 * after the base clean-up.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Control : Soldier_Control
    {
        private SoldierMelee_Strong soldierMelee_Strong;

        protected override void Awake()
        {
            base.Awake();
            soldierMelee_Strong = GetComponent<SoldierMelee_Strong>();
        }

        public void Strong(float time)
        {
            soldierMelee_Strong.Strong(time);
        }

        public bool isStrong { get => soldierMelee_Strong.IsStrong; }

        public override Vector3 MoveTo(Vector3 destination, System.Action<bool> onMoveTo)
        {
            // Moving ends the strong state, so it lasts only while the soldier stays in place.
            GetSoldierMelee_Strong().ResetParam();
            return base.MoveTo(destination, onMoveTo);
        }
        private SoldierMelee_Strong GetSoldierMelee_Strong()
        {
            return soldierMelee_Strong;
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            soldierMelee_Strong.ResetParam();
        }
    }
}
