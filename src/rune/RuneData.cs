using System;
using System.Collections.Generic;
using UnityEngine;

namespace rune
{
    /// <summary>
    /// One rune (an asset per rune), or the sum of several made with CreateInstance and Add. The owned count is
    /// global; the boxes a rune fills are kept per rune board (GameSetup.boardRuneIndex), one bit per box index.
    /// </summary>
    public class RuneData : ScriptableObject
    {
        [Serializable]
        public class Property
        {
            public string name;
            public float value;
        }

        public RuneType typeRune;
        public int levelRun;
        public int price;
        public Sprite icon;
        [SerializeField] private List<Property> properties = new List<Property>();

        public float Damage { get { return GetValue("damage"); } }
        public float RatioSpeedAttack { get { return GetValue("ratioSpeedAttack"); } }
        public float RatioCoolDown { get { return GetValue("ratioCoolDown"); } }
        public float RatioSpeedMove { get { return GetValue("ratioSpeedMove"); } }
        public float TimeReborn { get { return GetValue("timeReborn"); } }
        public float Hp { get { return GetValue("hp"); } }
        public float Heal { get { return GetValue("heal"); } }
        public float RatioCrit { get { return GetValue("ratioCrit"); } }
        public float RatioPreventDamage { get { return GetValue("ratioPreventDamage"); } }

        private float GetValue(string property)
        {
            Property found = properties.Find(x => x.name == property);
            return found == null ? 0 : found.value;
        }

        public List<string> GetListProperty()
        {
            return properties.ConvertAll(x => x.name);
        }

        /// <summary>
        /// One line per property: "damage +10".
        /// </summary>
        public string GetDescribe()
        {
            return string.Join("\n", properties.ConvertAll(x => x.name + " +" + x.value).ToArray());
        }

        /// <summary>
        /// Adds the other rune's properties to this sum.
        /// </summary>
        public void Add(RuneData other)
        {
            foreach (Property property in other.properties)
            {
                Property found = properties.Find(x => x.name == property.name);
                if (found == null) properties.Add(new Property { name = property.name, value = property.value });
                else found.value += property.value;
            }
        }

        public int GetOwnRune()
        {
            return StaticData.GetOwnRune(name);
        }

        private int Boxes
        {
            get { return SavePrefs.GetInt(StaticData.KeyRuneBoxes(name, GameSetup.boardRuneIndex), 0); }
            set { SavePrefs.SetInt(StaticData.KeyRuneBoxes(name, GameSetup.boardRuneIndex), value); }
        }

        /// <summary>
        /// The copies placed on the current rune board.
        /// </summary>
        public int GetUsedRune()
        {
            int used = 0;
            for (int boxes = Boxes; boxes != 0; boxes &= boxes - 1) used++;
            return used;
        }

        public bool ContainsRunesIndex(int runeIndex)
        {
            return (Boxes & 1 << runeIndex) != 0;
        }

        public void AddRunesIndex(int runeIndex)
        {
            Boxes |= 1 << runeIndex;
        }

        public void RemoveRunesIndex(int runeIndex)
        {
            Boxes &= ~(1 << runeIndex);
        }

        /// <summary>
        /// Takes every copy off the current rune board.
        /// </summary>
        public void RemoveRune()
        {
            Boxes = 0;
        }
    }
}
