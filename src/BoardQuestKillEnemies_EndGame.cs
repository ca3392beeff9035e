/*
 * Shows the end-of-game result for the kill-enemies quest as a localized completed or failed
 * message, and offers a return to the map.
 */
using UnityEngine;
using TMPro;
using language;

public class BoardQuestKillEnemies_EndGame : MonoBehaviour
{
    [SerializeField] private TextMeshPro textNotice;
    public void Setup(bool complete)
    {
        this.gameObject.SetActive(true);
        textNotice.text = complete ? LanguageManager.GetText("missionCompleted") : LanguageManager.GetText("missionFailed");
    }
    public void BackToMap()
    {
        this.gamePlay_Control().BackToMap();
    }
}
