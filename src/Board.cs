using System;
using UnityEngine;

/// <summary>
/// A panel that shows and hides itself; the processing board is one.
/// </summary>
public class Board : MonoBehaviour
{
    /// <summary>
    /// onOpened runs once the board is showing.
    /// </summary>
    public void Open(Action onOpened = null)
    {
        gameObject.SetActive(true);
        if (onOpened != null) onOpened();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
