using UnityEngine;

/// <summary>
/// Opens the menu's boards and, when the menu starts, runs the entry points that only it calls.
/// </summary>
public class Menu_BoardManager : MonoBehaviour
{
    public static Menu_BoardManager Instance;

    [SerializeField] private BoardSelectMap_Control boardSelectMap;
    [SerializeField] private BoardQuest boardQuest;
    [SerializeField] private BoardQuestKillEnemies boardQuestKillEnemies;
    [SerializeField] private BoardShop boardShop;
    /// <summary>
    /// Runes open once the player has gone past this map.
    /// </summary>
    [SerializeField] private int mapOpenRune = 3;
    // The pet, hero, profile, flag and rank boards.
    [SerializeField] private BoardPet_Control boardPet;
    [SerializeField] private BoardHero boardHero;
    [SerializeField] private BoardProfileOther[] boardProfiles;
    [SerializeField] private BoardNational boardNational;
    [SerializeField] private BoardRank boardRank;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The kill-enemy quest board reopens first, as it was left before a quest battle.
    /// </summary>
    private void Start()
    {
        boardQuestKillEnemies.CheckOpen();
        boardQuest.RunCache();
        boardShop.RuneCache();
        boardPet.RunCache();
        boardHero.RunCache();
        foreach (BoardProfileOther boardProfile in boardProfiles) boardProfile.RunCache();
        boardNational.RunCache();
        boardRank.Init();
        // The player's profile is published for the others whenever it changed.
        ProfilePlayer.Upload();
    }

    /// <summary>
    /// A world-map flag's button: a map not reached yet is ignored.
    /// </summary>
    public void SelectMap(TargetMap_Control targetMap)
    {
        if (targetMap.open)
        {
            boardSelectMap.gameObject.SetActive(true);
            boardSelectMap.SelectMap(targetMap.MapIndex);
        }
    }

    public void OpenBoardShop()
    {
        boardShop.gameObject.SetActive(true);
    }

    public bool IsOpenRune()
    {
        return StaticData.mapCurrent > mapOpenRune;
    }
}
