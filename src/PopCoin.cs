using UnityEngine;

/// <summary>
/// The coin that pops up over a unit when it earns gold: shown for timeShow seconds.
/// </summary>
public class PopCoin : MonoBehaviour
{
    [SerializeField] private Effect coin;
    [SerializeField] private float timeShow = 1;

    public void Call()
    {
        coin.gameObject.SetActive(true);
        coin.Life(timeShow);
    }
}
