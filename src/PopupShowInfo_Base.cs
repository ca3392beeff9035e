/*
 * Base for info popups. Subclasses fill the title and description through SetInfoBase, and any
 * left mouse press, wherever it lands, hides the popup.
 */
using TMPro;
using UnityEngine;

public class PopupShowInfo_Base : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    private TextMeshPro textTitle;
    [SerializeField]
    private TextMeshPro textDescribe;
    #endregion

    #region PUBLIC
    protected void SetInfoBase(string title, string describe)
    {
        textTitle.text = title;
        textDescribe.text = describe;
    }
    #endregion

    #region UNITY EVENT
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
    }
    #endregion
}
