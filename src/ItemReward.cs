/*
 * Shows a reward icon with its count prefixed by x, so 50 appears as x50.
 */
using UnityEngine;
using TMPro;

public class ItemReward : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro countText;
    public void Setup(Sprite iconSpr, int count)
    {
        icon.sprite = iconSpr;
        countText.text = "x" + count.ToString();
    }
}
