using TMPro;
using UnityEngine;

namespace rune
{
    /// <summary>
    /// The summed properties of the runes used on the rune board.
    /// </summary>
    public class DetailAllRune : MonoBehaviour
    {
        [SerializeField] private TextMeshPro describeText;

        public void Setup(RuneData runeData)
        {
            describeText.text = runeData.GetDescribe();
        }
    }
}
