/*
 * Drives the boss encounter. The dragon starts hidden and cannot be hit, and rises 30 s after wave
 * 2 is called. Once every other enemy is gone, it starts a countdown and summons minions. Its body
 * parts become hittable only when the rise animation completes. If the countdown runs out, the
 * sink animation plays, and its completion loses the game unless the boss has died. Spine complete
 * and event callbacks registered in Start carry each state change, so every step depends on the
 * matching animation actually finishing or firing.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonBoss_Action : MonoBehaviour
{
    private DragonBoss_Control dragonBoss_Control;

    [SerializeField] private GameObject killBossObj;
    [SerializeField] private EnemyData[] enemyDataSpawns;
    [SerializeField] private GameObject effUp;
    [SerializeField] private DragonBossBodyPart_Control[] legs;
    [SerializeField] private DragonBossBodyPart_Control center;

    [SerializeField, SpineAnimation] private string stateHide;
    [SerializeField, SpineAnimation] private string stateUp;
    [SerializeField, SpineAnimation] private string stateIdle;
    [SerializeField, SpineAnimation] private string stateDown;
    [SerializeField, SpineAnimation] private string stateCallChild;
    [SerializeField, SpineEvent] private string eventUp;
    
    private GamePlay_Control gamePlay => Extension.gamePlay_Control(this);


    /// <summary>
    /// Seconds of countdown the player gets once only the boss remains on the map.
    /// </summary>
    private float timeEnd = 120;
    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        InVisible();

        dragonBoss_Control.AddComplete(OnComplete);
        dragonBoss_Control.AddEvent(OnEvent);

        gamePlay.onCallWave += (wave) => {
            if (wave == 2)
            {
                // Invoke finds the method by name, so renaming Visible would stop the rise without
                // any error.
                Invoke("Visible", 30);
            }
        };

        // The boss counts itself as one enemy on the map, which is why the final phase waits for a
        // count of 1 rather than 0.
        gamePlay.countAllEnemiesInMap++;
        gamePlay.onCallAllEnemies += OnCallAllEnemies;
    }

    private void OnCallAllEnemies()
    {
        StartCoroutine(WaitKillAllEnemies());
    }

    private IEnumerator WaitKillAllEnemies()
    {
        yield return new WaitUntil(()=> gamePlay.countAllEnemiesInMap == 1);
        gamePlay.CountTime(TimeSpan.FromSeconds(timeEnd), CallLoseGame);
        killBossObj.SetActive(true);

        StartCoroutine(CallChild());

    }

    private void CallLoseGame()
    {
        dragonBoss_Control.CallAnimation(stateDown, false);
        legs[0].Active = false;
        legs[1].Active = false;
        center.Active = false;
        AudioManager.PlaySoundStatic("BossDragon_Apear");
    }

    private IEnumerator CallChild()
    {
        dragonBoss_Control.ForceAnimation(stateCallChild, false);
        // There are 30 rounds with a 6 s wait after each, so summoning lasts about 180 s. Each
        // round spawns one enemy of a randomly chosen type on every road that type can use, on
        // lane 0, 1 or 2.
        var countCall = 30;
        var maxLane = 3;
        for(int i = 0; i < countCall; i++)
        {
            var enemyCall = enemyDataSpawns[UnityEngine.Random.Range(0, enemyDataSpawns.Length)];
            var maxCall = Extension.map_Sub(this).maxRoad(enemyCall.typeMove);
            for (int road = 0; road < maxCall; road++)
            {
                var enemy = gamePlay.CreateEnemy(enemyCall.index);
                IEnemy iEnemy = enemy.GetComponent<IEnemy>();
                iEnemy.Init();
                // An enemy that reaches the end of its route is removed, costs the player one
                // health and lowers the map count. An enemy that dies instead pays out its
                // costDie.
                iEnemy.Move(enemyCall.typeMove, road, UnityEngine.Random.Range(0, maxLane), 0, () => {
                    iEnemy.DestroyCharacter();
                    gamePlay.Healthy -= 1;
                    gamePlay.countAllEnemiesInMap--;
                });
                iEnemy.AddEventOnDie(() => {
                    gamePlay.Money += iEnemy.enemyData.costDie;
                });
            }

            yield return new WaitForSeconds(3 * 2);
        }
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventUp)
        {
            // Turning the effect off first makes it activate again even when it is still active
            // from the previous event.
            effUp.SetActive(false);
            effUp.SetActive(true);
        }
    }

    private void OnComplete(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateUp)
        {
            legs[0].Active = true;
            legs[1].Active = true;
            center.Active = true;
        }

        // The isDie check means a boss killed while the sink animation is playing does not also
        // trigger the loss.
        if (trackEntry.Animation.Name == stateDown && !dragonBoss_Control.isDie)
        {
            Extension.gamePlay_Control(this).LoseGame();
        }
    }

    private void InVisible()
    {
        dragonBoss_Control.CallAnimation(stateHide, true);
        legs[0].Active = false;
        legs[1].Active = false;
        center.Active = false;
    }

    private void Visible()
    {
        dragonBoss_Control.CallAnimation(stateUp, false);
        dragonBoss_Control.AddAnimation(stateIdle, true);
        AudioManager.PlaySoundStatic("BossDragon_Apear");
    }
}
