/*
 * Shows one enemy type in the wave panel as its icon and a count label, so a count of 12 reads
 * x12.
 */
using UnityEngine;
using TMPro;
namespace showInfoWave
{
    public class ItemInfoEnemy : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private TextMeshPro countText;
        public void Setup(int count, Sprite iconSpr)
        {
            icon.sprite = iconSpr;
            countText.text = "x" + count;
        }
    }
}
