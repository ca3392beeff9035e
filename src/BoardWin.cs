/*
 * Drives the win board. Stars appear one by one with sprites chosen by game level. The reward
 * panel shows the item, the ad-bonus item and the gems, and picks the chest animation from ad
 * availability. A completed ad adds the bonus item to the saved stock and swaps the locked slot
 * for the bonus slot. Sharing writes a screenshot to a file and opens a share prompt.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using reward;
using TMPro;
using UnityEngine;

public class BoardWin : MonoBehaviour
{
    public RewardEndGame rewardEndGame { get; set; }
    public int countStar { get; set; }
    public bool bonusItem { get; set; }

    [SerializeField]
    private GameObject[] stars;
    private void ShowStar()
    {
        StartCoroutine(ShowStarControl());
    }

    [SerializeField]
    private GiftBoxAnimation coffer;
    private void ResetStar()
    {
        // Sprites are picked by level before the stars are hidden.
        SetupStarWithLevel();
        for (var i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }
    IEnumerator ShowStarControl()
    {
        // Realtime waits ignore the time scale. The first star appears after 1 s and each further
        // star 0.2 s later, so the third star appears at 1.4 s. countStar must be at most
        // stars.Length.
        yield return new WaitForSecondsRealtime(1);
        for (var i = 0; i < countStar; i++)
        {
            stars[i].SetActive(true);

            AudioManager.PlaySoundStatic("BoardWin_Star");
            yield return new WaitForSecondsRealtime(0.2f);
        }
    }

    [SerializeField]
    private SpriteRenderer iconItem;
    [SerializeField]
    private SpriteRenderer iconItemVideo;
    [SerializeField]
    private TextMeshPro textCountItem;
    [SerializeField]
    private TextMeshPro textCountItemVideo;
    [SerializeField]
    private TextMeshPro textCountGems;
    [SerializeField]
    private GameObject bonusRewardObj;
    [SerializeField]
    private GameObject lockRewardObj;
    [SerializeField]
    SpriteRenderer[] starRender;
    [SerializeField]
    Sprite[] starSpr;
    [SerializeField]
    SpriteRenderer[] starBGRender;
    [SerializeField]
    Sprite[] starBGSpr;

    void ShowReward()
    {
        // Item data is loaded by the name "Item" followed by the item type, for both the normal
        // and the video reward.
        var itemReward = UnityEngine.Resources.Load<ItemData>("Item" + rewardEndGame.itemReward.typeItem);
        iconItem.sprite = itemReward.icon;
        textCountItem.text = "x" + rewardEndGame.itemReward.countItem;

        // Without the bonus, the icon gets _EffectAmount 1 and the text turns gray; a count of
        // zero hides both.
        iconItem.material.SetFloat("_EffectAmount", bonusItem ? 0 : 1);
        textCountItem.faceColor = bonusItem ? Color.white : Color.gray;

        textCountItem.enabled = rewardEndGame.itemReward.countItem > 0;
        iconItem.enabled = rewardEndGame.itemReward.countItem > 0;

        itemReward = UnityEngine.Resources.Load<ItemData>("Item" + rewardEndGame.itemRewardVideo.typeItem);
        iconItemVideo.sprite = itemReward.icon;
        textCountItemVideo.text = "x" + rewardEndGame.itemRewardVideo.countItem;

        textCountGems.text = "x" + rewardEndGame.countGems;

        if (!hasAds)
        {
            coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.noAds);
        }
        else
        {
            coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.hasAds);
        }

        // The bonus slot starts locked until GetBonusAds completes.
        ShowItemBonusAds(false);
        AudioManager.PlaySoundStatic("BoardWin_Bonus");
    }

    bool hasAds { get { return WatchAds.IsLoadedVideoUnity(); } }

    void ShowItemBonusAds(bool show)
    {
        bonusRewardObj.SetActive(show);
        lockRewardObj.SetActive(!show);
    }

    public void GetBonusAds()
    {
        if (hasAds)
        {
            WatchAds.ShowVideoUnity(() =>
            {
                // Runs only in the video callback. It adds the video count to the stock (for
                // example, 5 owned plus 3 gives 8), then closes the chest and unlocks the bonus
                // slot.
                int countItemReward = StaticData.GetOwnItem(rewardEndGame.itemRewardVideo.typeItem);
                countItemReward += rewardEndGame.itemRewardVideo.countItem;
                StaticData.SetOwnItem(rewardEndGame.itemRewardVideo.typeItem, countItemReward);
                coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.adsClose);
                ShowItemBonusAds(true);
            });
        }
    }

    void SetupStarWithLevel()
    {
        var level = GameSetup.level;
        for (var i = 0; i < 3; i++)
        {
            // The level is 1-based and indexes both sprite arrays.
            starRender[i].sprite = starSpr[level - 1];
            starBGRender[i].sprite = starBGSpr[level - 1];
        }
    }

    [SerializeField]
    private GameObject mask;
    public void ShareScreenShot()
    {
        ScreenShot.TakeScreenShot((image) =>
        {
            mask.SetActive(true);

            byte[] bytes = image.EncodeToPNG();
            // The same file is overwritten on each share, and the mask stays up while it is
            // written.
            string path = Application.persistentDataPath + "/PhotoCache.png";

            File.WriteAllBytes(path, bytes);
            NativeShare.Share("Share Image", path, null, "WINNER PREVIEW", "image/png", true, "Select sharing app");

            mask.SetActive(false);
        });
    }
}
