using System;
using UnityEngine;

/// <summary>
/// In-app purchases through the store, for the menu scene.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;

    private void Awake()
    {
        Instance = this;
    }

    public string GetPriceString(string productId)
    {
        return Store.Billing.GetPrice(productId);
    }

    /// <summary>
    /// onPurchased gets the product's id once the store answers paid; an unpaid answer gives nothing.
    /// </summary>
    public void BuyProductID(string productId, Action<string> onPurchased)
    {
        Store.Billing.Purchase(productId, paid =>
        {
            if (paid) onPurchased(productId);
        });
    }
}
