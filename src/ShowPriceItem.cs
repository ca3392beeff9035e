using TMPro;
using UnityEngine;

/// <summary>
/// A pack sold in the store: its product id and the store's price.
/// </summary>
public class ShowPriceItem : MonoBehaviour
{
    public string id;
    [SerializeField] private TextMeshPro priceText;

    private void Start()
    {
        priceText.text = Purchaser.Instance.GetPriceString(id);
    }
}
