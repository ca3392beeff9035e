/*
 * Shows an item icon and its count. A count of zero or below hides the count and sets the icon
 * material to _EffectAmount 1 and _Light 0.6; a positive count restores 0 and 1.
 */
using TMPro;
using UnityEngine;

public class BoardProfile_Item : MonoBehaviour
{
    [SerializeField]
    TextMeshPro countText;

    [SerializeField]
    SpriteRenderer icon;

    [SerializeField]
    GameObject countObj;

    public void Setup(Sprite iconSpr, int count)
    {
        icon.sprite = iconSpr;
        countText.text = count.ToString();
        Active(count > 0);
    }

    void Active(bool active)
    {
        countObj.SetActive(active);
        icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
        icon.material.SetFloat("_Light", active ? 1 : 0.6f);
    }
}
