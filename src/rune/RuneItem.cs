using TMPro;
using UnityEngine;

namespace rune
{
    /// <summary>
    /// An owned rune not used yet, in the rune board's list. A tap adds it (SettingsRune.AddRune).
    /// </summary>
    public class RuneItem : MonoBehaviour
    {
        [SerializeField] private DetailRuneItem detailRuneItem;
        [SerializeField] private TextMeshPro countText;

        public RuneData runeData { get; private set; }

        public void Setup(RuneData runeData, int countNotUsed)
        {
            this.runeData = runeData;
            detailRuneItem.Setup(runeData);
            countText.text = "x" + countNotUsed;
        }
    }
}
