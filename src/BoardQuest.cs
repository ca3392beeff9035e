/*
 * Switches between quest tabs and keeps a badge visible whenever any quest page has a reward ready
 * to claim.
 */
using UnityEngine;

public class BoardQuest : MonoBehaviour
{
    [SerializeField] private GameObject[] tabQuests;
    [SerializeField] private UIButton.ButtonAvatar[] buttonTabs;
    [SerializeField] private QuestPage[] questPages;
    [SerializeField] private GameObject noticeObj;
    /// <summary>
    /// Write-only and 1-based: value 1 shows tabQuests[0] and gives buttonTabs[0] sprite 1, while 0
    /// or an out-of-range value hides every tab.
    /// </summary>
    public int tab
    {
        set
        {
            for (int i = 0; i < tabQuests.Length; i ++)
            {
                tabQuests[i].SetActive(i == value - 1);
            }
            for (int i = 0; i < buttonTabs.Length; i++)
            {
                buttonTabs[i].SetSprite(i == value - 1 ? 1 : 0);
            }
        }
    }
    public void OnOpenBoardQuest()
    {
        tab = 1;
        Setup();
    }
    public void RunCache()
    {
        // Each page computes HasClaim in its own Setup, so the pages are set up before the badge
        // is read.
        Setup();
        ShowNotice();
    }
    void Setup()
    {
        for (int i = 0; i < questPages.Length; i ++)
        {
            questPages[i].Setup();
        }
    }
    public void ShowNotice()
    {
        bool hasClaim = false;
        for (int i = 0; i < questPages.Length; i++)
        {
            hasClaim = hasClaim || questPages[i].HasClaim;
        }
        noticeObj.SetActive(hasClaim);
    }
}
