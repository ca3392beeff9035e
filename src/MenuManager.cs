using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The menu's gem counter. Gems is StaticData.Gems; a change made through it reaches every handler.
/// </summary>
public class MenuManager : MonoBehaviour
{
    static readonly List<Action<int>> onChangeGems = new List<Action<int>>();

    [SerializeField] private TextMeshPro gemsText;

    public static int Gems
    {
        get { return StaticData.Gems; }
        set
        {
            StaticData.Gems = value;
            // Handlers whose object was destroyed (their subscribers never unsubscribe) are dropped.
            onChangeGems.RemoveAll(a => a.Target is UnityEngine.Object && !(UnityEngine.Object)a.Target);
            foreach (Action<int> action in onChangeGems.ToArray()) action(value);
        }
    }

    /// <summary>
    /// The handler runs at once with the current gems, then on every change.
    /// </summary>
    public static void AddEventOnChangeGems(Action<int> onGemsChanged)
    {
        onChangeGems.Add(onGemsChanged);
        onGemsChanged(Gems);
    }

    /// <summary>
    /// onPurchased gets the product's id once the store has been paid.
    /// </summary>
    public static void BuyProduct(string productId, Action<string> onPurchased)
    {
        Purchaser.Instance.BuyProductID(productId, onPurchased);
    }

    private void Start()
    {
        AddEventOnChangeGems(ShowGems);
    }

    private void ShowGems(int gems)
    {
        gemsText.text = gems.ToString();
    }
}
