/*
 * Skill popup that adds a large icon, a property text and an arrow moved to a stored position.
 * arrowIndex is zero-based and must fall within posArrows; BoardPet_Handle passes the skill index
 * minus one.
 */
using TMPro;
using UnityEngine;

public class PopupShowInfo_Skill : PopupShowInfo_Base
{
    #region PROPERTY
    [SerializeField]
    private SpriteRenderer iconSkillRenderer;
    [SerializeField]
    private GameObject arrowObj;
    [SerializeField]
    private Transform[] posArrows;

    [SerializeField]
    private TextMeshPro describePropertyText;
    #endregion

    #region PUBLIC
    public void ShowInfo(string title, string describe, string describeProperty, Sprite iconSkillLarge, int arrowIndex)
    {
        SetInfoBase(title, describe);
        iconSkillRenderer.sprite = iconSkillLarge;
        arrowObj.transform.position = posArrows[arrowIndex].position;
        describePropertyText.text = describeProperty;
    }
    #endregion
}
