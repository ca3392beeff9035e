using UnityEngine;

namespace rune
{
    /// <summary>
    /// A box of a rune board: holds one rune of its type at its index (1..10). A tap selects it (SettingsRune.SelectRuneBox).
    /// </summary>
    public class RuneBox : MonoBehaviour
    {
        public RuneType runeType;
        public int runeIndex;
        [SerializeField] private bool open = true;
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private GameObject selected;

        private RuneData data;

        public bool Open { get { return open; } }

        public RuneData runeData
        {
            get { return data; }
            set
            {
                data = value;
                icon.sprite = value == null ? null : value.icon;
            }
        }

        public void Selected(bool select)
        {
            selected.SetActive(select);
        }

        /// <summary>
        /// Places a copy of the rune in this box on the current rune board.
        /// </summary>
        public void AddRune(RuneData runeData)
        {
            runeData.AddRunesIndex(runeIndex);
            this.runeData = runeData;
        }

        public void RemoveRune()
        {
            data.RemoveRunesIndex(runeIndex);
            runeData = null;
        }
    }
}
