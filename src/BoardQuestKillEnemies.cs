/*
 * Shows and runs the kill-enemies quest for each map. Choosing an open map stores it in the static
 * map field, fills GameSetup and shows progress, the reward, and either the play or the claim
 * button. Level and kill count are saved per map in SavePrefs. Claiming pays gems, raises the
 * level and resets the count.
 */
using UnityEngine;
using TMPro;
using System;
using BE;
using language;

public class BoardQuestKillEnemies : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; 0 means no map is selected, and TurnOff sets it back to 0.
    /// </summary>
    public static int map;
    [SerializeField] private TextMeshPro describeText;
    [SerializeField] private TextMeshPro levelText;
    [SerializeField] private TextMeshPro countProgressText;
    [SerializeField] private GameObject progressBar;
    [SerializeField] private GameObject buttonPlay;
    [SerializeField] private GameObject buttonClaim;
    [SerializeField] private ItemReward itemReward;
    [SerializeField] private Sprite iconGemReward;
    [SerializeField] private Transform start;
    [SerializeField] private Transform end;
    [SerializeField] private Sprite iconGem;

    public void SelectMap(TargetMap_QuestKillEnemies targetMap_QuestKillEnemies)
    {
        if (targetMap_QuestKillEnemies.open)
        {
            this.gameObject.SetActive(true);
            map = targetMap_QuestKillEnemies.MapIndex;
            Setup(targetMap_QuestKillEnemies.MapIndex);
        }
    }
    private string describe
    {
        get
        {
            return LanguageManager.GetText("questKillEnemiesDescribe");
        }
    }
    private string textLevel
    {
        get
        {
            return LanguageManager.GetText("level");
        }
    }
    private string textQuest
    {
        get
        {
            return LanguageManager.GetText("quest");
        }
    }
    /// <summary>
    /// Uses per-map keys such as LevelQuestKillEnemiesMap3. The level defaults to 1, and the kill
    /// count below defaults to 0.
    /// </summary>
    private int level
    {
        get
        {
            return SavePrefs.GetInt("LevelQuestKillEnemiesMap" + map.ToString(), 1);
        }
        set
        {
            SavePrefs.SetInt("LevelQuestKillEnemiesMap" + map.ToString(), value);
        }
    }
    private int countOldKill
    {
        get
        {
            return SavePrefs.GetInt("CountKillEnemiesInQuestMap" + map.ToString(), 0);
        }
        set
        {
            SavePrefs.SetInt("CountKillEnemiesInQuestMap" + map.ToString(), value);
        }
    }
    /// <summary>
    /// Map 3 at level 2 pays 20*3 + 10*2 = 80 gems.
    /// </summary>
    private int gemsBonus
    {
        get
        {
            return 20 * map + 10 * level;
        }
    }
    /// <summary>
    /// GameSetup.map comes from mapIndex, but level, kill count and bonus are read through the
    /// static map field; SelectMap and Claim keep the two equal.
    /// </summary>
    void Setup(int mapIndex)
    {
        GameSetup.map = mapIndex;
        GameSetup.level = level;
        GameSetup.gameMode = GameMode.questKillEnemies;
        describeText.text = textQuest + ": " + describe.Replace("@", GameSetup.countKillEnemies.ToString());
        levelText.text = textLevel + ": " + level.ToString();
        countProgressText.text = countOldKill.ToString() + "/" + GameSetup.countKillEnemies.ToString();
        // Bar width is the kill fraction, so 15 of 30 kills gives 0.5. The two conditions below
        // are complementary, so exactly one button is shown.
        progressBar.transform.localScale = new Vector3(countOldKill * 1f / GameSetup.countKillEnemies, 1, 1);
        buttonPlay.SetActive(countOldKill < GameSetup.countKillEnemies);
        buttonClaim.SetActive(countOldKill >= GameSetup.countKillEnemies);
        itemReward.Setup(iconGemReward, gemsBonus);
    }
    public void Play()
    {
        LoadingManager.LoadScene("GamePlay");
    }
    public void Claim()
    {
        MenuManager.Gems += gemsBonus;
        BonusEffect.ShowStatic(start, end, iconGem, () => AudioManager.PlaySoundStatic(nameof(AudioClipName.BoardShop_BuyGems)));
        // Gems are paid at the old level before it rises, so Setup then shows the next level's
        // larger bonus: 80, then 90 on map 3.
        level++;
        countOldKill = 0;
        Setup(map);
    }
    public void CheckOpen()
    {
        // With no map selected the board is hidden, yet Setup(1) still writes GameSetup.
        this.gameObject.SetActive(map != 0);
        if (map != 0)
        {
            Setup(map);
        }
        else
        {
            Setup(1);
        }
    }
    public void TurnOff()
    {
        map = 0;
        GetComponent<Board>().Close();
    }
}
