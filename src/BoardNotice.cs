/*
 * Shows a notice text whose font size is scaled from the size captured in Awake, so repeated calls
 * scale from the original size rather than the last one.
 */
using TMPro;
using UnityEngine;

public class BoardNotice : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro describeText;

    private float fontSize;

    void Awake()
    {
        fontSize = describeText.fontSize;
    }

    #region PUBLIC
    public void ShowInfo(string describe, float textScale = 1)
    {
        gameObject.SetActive(true);
        describeText.text = describe;
        describeText.fontSize = fontSize * textScale;
    }
    #endregion
}
