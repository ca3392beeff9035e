using TMPro;
using UnityEngine;

namespace rune
{
    /// <summary>
    /// A rune's icon and its properties.
    /// </summary>
    public class DetailRuneItem : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private TextMeshPro describeText;

        public void Setup(RuneData runeData)
        {
            icon.sprite = runeData.icon;
            describeText.text = runeData.GetDescribe();
        }
    }
}
