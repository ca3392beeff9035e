/*
 * Pops the VIP notice when the VIP level rises. It listens to experience changes from Start until
 * destruction and compares Vip.levelCurrent with the highest level already shown, which is kept in
 * SavePrefs.
 */
using language;
using UnityEngine;
using UnityEngine.UI;

public class CheckPopBoardNoticeVip : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    private BoardNoticeVip boardNoticeVip;
    private int vipLevel
    {
        get
        {
            return SavePrefs.GetInt("VipLevelShowSave");
        }
        set
        {
            SavePrefs.SetInt("VipLevelShowSave", value);
        }
    }
    #endregion

    #region UNITY EVENT
    private void Start()
    {
        ExpPlayerStatic.AddEventOnChange(CheckShow);
    }
    private void OnDestroy()
    {
        ExpPlayerStatic.RemoveEventOnChange(CheckShow);
    }
    #endregion

    #region INTERNAL
    private void CheckShow()
    {
        int vipLevelCur = Vip.levelCurrent;
        // Several levels gained at once show only the newest; for example, stored 1 and current 3
        // shows level 3 once.
        if (vipLevel < vipLevelCur)
        {
            vipLevel = vipLevelCur;
            boardNoticeVip.gameObject.SetActive(true);
            boardNoticeVip.SetInfomation(vipLevelCur);
        }
    }
    #endregion
}
