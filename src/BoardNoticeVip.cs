/*
 * Fills the VIP notice for a given level. The armorial shows the level, the title is the localized
 * unlock word followed by the VIP name, and the body shows that VIP's description.
 */
using language;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardNoticeVip : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    public Armorial armorial;
    [SerializeField]
    private TextMeshPro vipNameText;
    [SerializeField]
    private TextMeshPro describeText;
    #endregion

    #region PUBLIC
    public void SetInfomation(int vipLevel)
    {
        armorial.level = vipLevel;
        Vip vip = Vip.GetVip(vipLevel);
        vipNameText.text = LanguageManager.GetText("unlock") + " " + vip.GetName();
        describeText.text = vip.GetDescribe();
    }
    #endregion
}
