/*
 * Runs a battle. Start loads the map's data from GameSetup (map, level, mode): the map object,
 * start gold, lives and waves. Each wave comes when its time is up or when the call-wave button is
 * pressed, and the info board shows the next wave meanwhile. After the last wave is called and
 * every enemy is gone, the map is won; with no lives left it is lost. In the kill-enemy quest mode the kills are saved
 * and the quest's end board shows instead of the win and lose boards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using map;
using reward;
using showInfoWave;
using TMPro;
using UnityEngine;

public class GamePlay_Control : MonoBehaviour
{
    public static GamePlay_Control Instance;

    [SerializeField] private GameObject[] enemySources;
    [SerializeField] private TextMeshPro moneyText;
    [SerializeField] private TextMeshPro healthyText;
    [SerializeField] private TextMeshPro waveText;
    [SerializeField] private TextMeshPro timeText;
    [SerializeField] private TextMeshPro speedText;
    [SerializeField] private GameObject buttonCallWave;
    [SerializeField] private InfoWave_Control infoWave;
    [SerializeField] private BoardWin boardWin;
    [SerializeField] private GameObject boardLose;
    [SerializeField] private BoardQuestKillEnemies_EndGame boardQuestKillEnemies_EndGame;
    [SerializeField] private GameObject[] heroSources;
    [SerializeField] private GameObject[] petSources;
    [SerializeField] private AdditionSkillHero[] additionSkillHeroes;

    private MapPlayData mapPlayData;
    private List<GameObject>[] listEnemy;
    private int money;
    private int healthy;
    private bool callWave;
    private bool isEnd;
    private Action<int> onChangeMoney;

    public Action<int> onCallWave;
    public Action onCallAllEnemies;
    public int countAllEnemiesInMap;
    public GamePlay_GameState.GameState gameState { get; set; }

    private void Awake()
    {
        Instance = this;
        listEnemy = new List<GameObject>[enemySources.Length];
        for (int i = 0; i < listEnemy.Length; i++)
        {
            listEnemy[i] = new List<GameObject>();
        }
    }

    private void Start()
    {
        mapPlayData = Resources.Load<MapPlayData>("MapPlay/Map" + GameSetup.map);
        Instantiate(mapPlayData.map);
        Money = mapPlayData.money;
        Healthy = mapPlayData.healthy;
        CreateHero();
        speedGame = 1;
        gameState = GamePlay_GameState.GameState.play;
        CustomAnalytics.LogEventPlayMap(GameSetup.map, GameSetup.level, GameSetup.gameMode);
        StartCoroutine(WaveControl());
    }

    public int Money
    {
        get => money;
        set
        {
            money = value;
            moneyText.text = money.ToString();
            if (onChangeMoney != null) onChangeMoney(money);
        }
    }

    /// <summary>
    /// The handler is called at once with the gold now, then on every change.
    /// </summary>
    public void AddEventOnChangeMoney(Action<int> action)
    {
        onChangeMoney += action;
        action(money);
    }

    public int Healthy
    {
        get => healthy;
        set
        {
            healthy = Mathf.Max(0, value);
            healthyText.text = healthy.ToString();
            if (healthy == 0) LoseGame();
        }
    }

    /// <summary>
    /// Time.timeScale of the battle; the speed label shows it while the battle runs (a pause keeps it).
    /// </summary>
    public float speedGame
    {
        get => Time.timeScale;
        set
        {
            Time.timeScale = value;
            if (value > 0) speedText.text = "x" + value;
        }
    }

    /// <summary>
    /// The speed button: normal and double speed in turn.
    /// </summary>
    public void SwitchSpeed()
    {
        speedGame = speedGame == 1 ? 2 : 1;
    }

    /// <summary>
    /// The call-wave button: the next wave comes now.
    /// </summary>
    public void CallWave()
    {
        callWave = true;
    }

    private IEnumerator WaveControl()
    {
        var waves = mapPlayData.waves;
        waveText.text = "0/" + waves.Length;
        for (int wave = 0; wave < waves.Length; wave++)
        {
            ShowNextWave(waves[wave]);
            callWave = false;
            float timeCall = Time.time + waves[wave].timeWait;
            yield return new WaitUntil(() => callWave || Time.time >= timeCall);
            buttonCallWave.SetActive(false);
            infoWave.Active(false);
            waveText.text = (wave + 1) + "/" + waves.Length;
            if (onCallWave != null) onCallWave(wave + 1);
            yield return StartCoroutine(CallEnemies(waves[wave]));
        }
        if (onCallAllEnemies != null) onCallAllEnemies();
        yield return new WaitUntil(() => countAllEnemiesInMap == 0);
        WinGame();
    }

    private void ShowNextWave(MapPlayData.Wave wave)
    {
        buttonCallWave.SetActive(true);
        var infos = new InfoItemEmemyInWave[wave.enemies.Length];
        for (int i = 0; i < infos.Length; i++)
        {
            infos[i] = new InfoItemEmemyInWave { count = wave.enemies[i].count, icon = wave.enemies[i].enemy.icon };
        }
        infoWave.Active(true);
        infoWave.SetSize(Mathf.Min(infos.Length, 5), (infos.Length + 4) / 5);
        infoWave.SetUpInfo(infos);
        infoWave.FollowTarget(buttonCallWave.transform);
    }

    /// <summary>
    /// The groups of a wave in turn; the enemies of a group take the lanes in turn.
    /// </summary>
    private IEnumerator CallEnemies(MapPlayData.Wave wave)
    {
        foreach (var group in wave.enemies)
        {
            int countLane = this.map_Sub().ListRoad[group.enemy.typeMove][group.road].Length;
            for (int i = 0; i < group.count; i++)
            {
                var obj = CreateEnemy(group.enemy.index);
                IEnemy enemy = obj.GetComponent<IEnemy>();
                int lane = i % countLane;
                obj.transform.position = this.map_Sub().GetPointsInRoad(group.enemy.typeMove, group.road, lane)[0];
                enemy.Init();
                enemy.Move(group.enemy.typeMove, group.road, lane, 0, () =>
                {
                    enemy.DestroyCharacter();
                    Healthy -= 1;
                    countAllEnemiesInMap--;
                });
                enemy.AddEventOnDie(() =>
                {
                    Money += enemy.enemyData.costDie;
                });
                yield return new WaitForSeconds(group.timeSpawn);
            }
        }
    }

    /// <summary>
    /// An enemy from its pool, shown and counted on the map until it dies or leaves; the caller
    /// places it and calls Init and Move.
    /// </summary>
    public GameObject CreateEnemy(int enemyIndex)
    {
        var obj = StaticFunc.PoolingObj(listEnemy[enemyIndex], enemySources[enemyIndex]);
        obj.SetActive(true);
        countAllEnemiesInMap++;
        obj.GetComponent<IEnemy>().AddEventOnDie(() =>
        {
            countAllEnemiesInMap--;
            if (GameSetup.gameMode == GameMode.questKillEnemies) countKillEnemies++;
        });
        return obj;
    }

    /// <summary>
    /// The hero in use at the map's hero point, its skills on the skill buttons, and the pet in use
    /// (when owned) beside it, following it.
    /// </summary>
    private void CreateHero()
    {
        var hero = Instantiate(heroSources[(int)StaticData.heroUsed]);
        InitHero(hero);
        foreach (var addition in additionSkillHeroes)
        {
            addition.SetHero(hero.GetComponent<IHero>(), Resources.Load<HeroDatabase>("Heroes/" + StaticData.heroUsed));
        }
        if (!StaticData.IsUnlockPet(StaticData.petUsed)) return;
        var pet = Instantiate(petSources[(int)StaticData.petUsed]);
        pet.transform.position = hero.transform.position + new Vector3(0.5f, 0, 0);
        pet.GetComponent<IPet>().Init();
        pet.GetComponent<IPet>().posStand = pet.transform.position;
        pet.GetComponent<IPet_Host>().Sethost(hero);
    }

    /// <summary>
    /// A life of the hero at the map's hero point; when it is removed after its death it comes back
    /// after its revive time.
    /// </summary>
    private void InitHero(GameObject hero)
    {
        var iHero = hero.GetComponent<IHero>();
        var pos = this.map_Sub().PosInitHero.position;
        pos.z = pos.y;
        hero.transform.position = pos;
        hero.SetActive(true);
        iHero.Init();
        iHero.posStand = pos;
        iHero.AddActionOnDestroy(() => StartCoroutine(RebornHero(hero)));
    }

    private IEnumerator RebornHero(GameObject hero)
    {
        yield return new WaitForSeconds(hero.GetComponent<IHero>().heroData.timeReborn);
        InitHero(hero);
    }

    private string keyKillEnemies => "CountKillEnemiesInQuestMap" + GameSetup.map;

    private int countKillEnemies
    {
        get => SavePrefs.GetInt(keyKillEnemies, 0);
        set => SavePrefs.SetInt(keyKillEnemies, value);
    }

    /// <summary>
    /// Shows the time left, then calls onTimeOut unless the battle is over first.
    /// </summary>
    public void CountTime(TimeSpan time, Action onTimeOut)
    {
        StartCoroutine(CountTimeControl(time, onTimeOut));
    }

    private IEnumerator CountTimeControl(TimeSpan time, Action onTimeOut)
    {
        timeText.gameObject.SetActive(true);
        for (var left = time; left > TimeSpan.Zero; left -= TimeSpan.FromSeconds(1))
        {
            timeText.text = left.ToString(@"mm\:ss");
            yield return new WaitForSeconds(1);
            if (isEnd) yield break;
        }
        timeText.text = "00:00";
        onTimeOut();
    }

    /// <summary>
    /// Stars by the lives kept (90% or more: 3, half or more: 2, else 1), saved with the level's
    /// gems and, for 3 stars, its item; the next map opens.
    /// </summary>
    public void WinGame()
    {
        if (isEnd) return;
        isEnd = true;
        gameState = GamePlay_GameState.GameState.free;
        if (GameSetup.gameMode == GameMode.questKillEnemies)
        {
            EndQuest();
            return;
        }
        float kept = healthy * 1f / mapPlayData.healthy;
        int star = kept >= 0.9f ? 3 : kept >= 0.5f ? 2 : 1;
        RewardEndGame reward = mapPlayData.rewards[GameSetup.level - 1];
        StaticData.SetStarOfMap(GameSetup.map, GameSetup.level, Mathf.Max(star, StaticData.GetStarOfMap(GameSetup.map, GameSetup.level)));
        StaticData.Gems += reward.countGems;
        if (star == 3)
        {
            var item = reward.itemReward;
            StaticData.SetOwnItem(item.typeItem, StaticData.GetOwnItem(item.typeItem) + item.countItem);
        }
        if (GameSetup.map == StaticData.mapCurrent) StaticData.mapCurrent = GameSetup.map + 1;
        boardWin.rewardEndGame = reward;
        boardWin.countStar = star;
        boardWin.bonusItem = star == 3;
        boardWin.gameObject.SetActive(true);
        speedGame = 0;
    }

    public void LoseGame()
    {
        if (isEnd || gameState == GamePlay_GameState.GameState.free) return;
        isEnd = true;
        gameState = GamePlay_GameState.GameState.free;
        if (GameSetup.gameMode == GameMode.questKillEnemies)
        {
            EndQuest();
            return;
        }
        boardLose.SetActive(true);
        speedGame = 0;
    }

    /// <summary>
    /// The quest is complete once the kills saved on this map reach its target.
    /// </summary>
    private void EndQuest()
    {
        boardQuestKillEnemies_EndGame.Setup(countKillEnemies >= GameSetup.countKillEnemies);
        speedGame = 0;
    }

    public void Replay()
    {
        LoadingManager.ReloadScene();
    }

    public void BackToMap()
    {
        LoadingManager.LoadScene("GameMenu");
    }
}
