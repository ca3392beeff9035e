/*
 * Shows one character's icon and level; Active hides or shows the level and sets the icon
 * material's _EffectAmount and _Light to 0 and 1 when active, or 1 and 0.6 when not.
 */
using TMPro;
using UnityEngine;

public class BoardProfile_Character : MonoBehaviour
{
    [SerializeField]
    TextMeshPro levelText;

    [SerializeField]
    SpriteRenderer icon;

    [SerializeField]
    GameObject levelObj;

    public void Setup(Sprite iconSpr, int level)
    {
        icon.sprite = iconSpr;
        levelText.text = level.ToString();
    }

    public void Active(bool active)
    {
        levelObj.SetActive(active);
        icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
        icon.material.SetFloat("_Light", active ? 1 : 0.6f);
    }
}
