using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Yes/no dialog: its buttons call Yes and No, which close it and run the matching callback.
/// </summary>
public class BoardConfirm : Board
{
    [SerializeField]
    private TextMeshPro messageText;
    private Action onYes;
    private Action onNo;

    public void Confirm(string message, Action onYes, Action onNo = null)
    {
        messageText.text = message;
        this.onYes = onYes;
        this.onNo = onNo;
        Open();
    }

    public void Yes()
    {
        Close();
        if (onYes != null) onYes();
    }

    public void No()
    {
        Close();
        if (onNo != null) onNo();
    }
}
