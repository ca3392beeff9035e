/*
 * Extends the skill popup with an intrinsic text and icon. skillIndex is passed on unchanged as
 * the arrow index. When open, the text gets the first color and the icon's _EffectAmount is 0;
 * otherwise the text gets the second color and the amount is 1.
 */
using TMPro;
using UnityEngine;

public class PopupShowInfo_Skill_HasIntrinsic : PopupShowInfo_Skill
{
    #region PROPERTY
    [SerializeField]
    private TextMeshPro textDescribeIntrinsic;
    [SerializeField]
    private Renderer iconIntrinsic;
    #endregion

    #region PUBLIC
    public void ShowInfo(string title, string describe, string describeIntrinsic, bool openIntrinsic, string describeProperty, Sprite iconSkillLarge, int skillIndex)
    {
        ShowInfo(title, describe, describeProperty, iconSkillLarge, skillIndex);
        textDescribeIntrinsic.text = describeIntrinsic;
        Color c1 = new Color(1f, 0.9019608f, 0.5529412f);
        Color c2 = new Color(0.7372549f, 0.69803923f, 0.6313726f);
        textDescribeIntrinsic.color = openIntrinsic ? c1 : c2;

        iconIntrinsic.material.SetFloat("_EffectAmount", openIntrinsic ? 0 : 1);
    }
    #endregion
}
