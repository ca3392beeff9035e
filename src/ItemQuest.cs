/*
 * One row in a quest list. It shows rank, name, progress, rewards and a bar, and allows a claim
 * once the quest's current count equals its max.
 */
using TMPro;
using UnityEngine;

public class ItemQuest : MonoBehaviour
{
    [SerializeField] private TextMeshPro rankText, nameQuestText, progressText, bonusText;
    [SerializeField] private GameObject bar, maskClaim;
    [SerializeField] private Collider2D colClaim;
    public bool CanClaim
    {
        get
        {
            return canClaim;
        }
    }
    private QuestData questData;
    private bool canClaim = false;
    private System.Action onClaim;
    public void Setup(int rank, QuestData questData, System.Action onClaim)
    {
        this.questData = questData;
        this.onClaim = onClaim;
        rankText.text = GetRank(rank);
        nameQuestText.text = questData.questName;
        progressText.text = questData.Getcurrent().ToString() + "/" + questData.max;
        bonusText.text = "<sprite=0> " + questData.bonus + "   <sprite=1> " + ExpValue.expQuestComplete;
        bar.transform.localScale = new Vector3(questData.Getcurrent() * 1f / questData.max, 1, 1);
        // Only an exact match counts. When the quest is not claimable, the mask covers the row and
        // the claim collider is disabled.
        canClaim = questData.Getcurrent() == questData.max;
        maskClaim.SetActive(!canClaim);
        colClaim.enabled = canClaim;
    }
    string GetRank(int rank)
    {
        // Pads single digits: 3 becomes 03, while 12 stays 12.
        return rank <= 9 ? "0" + rank.ToString() : rank.ToString();
    }
    [SerializeField] BoardNotice boardNotice;
    public void Claim()
    {
        if (canClaim)
        {
            // Marks the quest claimed, pays gems and quest experience, then runs onClaim; with
            // that callback, QuestPage rebuilds its list without this quest.
            questData.claim = true;
            MenuManager.Gems += questData.bonus;
            ExpPlayerStatic.AddExp(ExpValue.expQuestComplete);
            boardNotice.ShowInfo("<sprite=0> " + questData.bonus + "   <sprite=1> " + ExpValue.expQuestComplete, 2);
            onClaim?.Invoke();
            AudioManager.PlaySoundStatic(nameof(AudioClipName.BoardDailyGift_Claim));
        }
    }
}
