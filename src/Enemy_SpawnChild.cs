/*
 * Base timer for enemies that spawn minions. Init starts a loop that every ten seconds waits until
 * the enemy is alive and not attacking, then sets isAction and queues an idle animation followed
 * by the spawn animation. The Spine spawn event calls SpawnEnemy, which subclasses override to
 * create the minions, and completion of the spawn animation clears isAction.
 * EnemySpawnChild_Control reads IsAction to stop the enemy walking while it spawns.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Enemy_SpawnChild : MonoBehaviour {
    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateSpawn;

    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateIdle;

    [SerializeField]
    [SpineEvent("", "", true, false)]
    private string eventSpawn;

    protected EnemySpawnChild_Control enemySpawnChild_Control;

    /// <summary>
    /// True from queuing the spawn animation until that animation completes; movement is blocked
    /// meanwhile.
    /// </summary>
    private bool isAction = false;

    private Coroutine spawnChildControl;

    /// <summary>
    /// countSpawn is the number of children per spawn event; enemyDataSpawn names which enemy type
    /// is created.
    /// </summary>
    [SerializeField] private int countSpawn;

    [SerializeField]
    protected EnemyData enemyDataSpawn;

    protected GamePlay_Control gamePlay_Control {
        get {
            return Extension.gamePlay_Control(this);
        }
    }

    private void Awake() {
        enemySpawnChild_Control = GetComponent<EnemySpawnChild_Control>();
    }

    private void Start() {
        enemySpawnChild_Control.AddEventComplete(OnComplete);
        enemySpawnChild_Control.AddEvent(OnEvent);
        enemySpawnChild_Control.AddEventStart(OnStart);
    }

    /// <summary>
    /// The spawn sound is tied to the animation starting, not to the spawn event.
    /// </summary>
    private void OnStart(TrackEntry trackEntry) {
        if(trackEntry.Animation.Name == stateSpawn) {
            AudioManager.PlaySoundStatic("Enemy_SpawnChild");
        }
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e) {
        if(trackEntry.Animation.Name == stateSpawn && e.Data.Name == eventSpawn) {
            SpawnEnemy();
        }
    }

    private void OnComplete(TrackEntry trackEntry) {
        if(trackEntry.Animation.Name == stateSpawn) {
            isAction = false;
        }
    }

    /// <summary>
    /// Keeps the coroutine handle so ResetParam can stop it.
    /// </summary>
    public void Init()
    {
        spawnChildControl = StartCoroutine(SpawnChildControl());
    }

    private float timeSpawn
    {
        get
        {
            return 10f;
        }
    }

    public bool IsAction
    {
        get
        {
            return isAction;
        }
    }

    IEnumerator SpawnChildControl()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeSpawn);

            // The wait happens before the condition check, so spawns are at least ten seconds
            // apart, and longer whenever the enemy is attacking.
            yield return new WaitUntil(() => !enemySpawnChild_Control.isAttacking && enemySpawnChild_Control.isLife());

            isAction = true;
            // The idle animation is played once and the spawn animation queued after it, so
            // spawning begins when that idle pass ends.
            enemySpawnChild_Control.CallAnimation(stateIdle, false, 1f, true);
            enemySpawnChild_Control.AddAnimation(stateSpawn, false, 1f);

        }
    }

    /// <summary>
    /// Empty by default; without an override the spawn animation plays but creates nothing.
    /// </summary>
    protected virtual void SpawnEnemy()
    {

    }

    protected int CountSpawn
	{
        get
		{
            return countSpawn;
		}
	}

    /// <summary>
    /// Stops the timer loop; subclasses extend this to stop their own spawn sequences too.
    /// </summary>
    public virtual void ResetParam()
	{
        if (spawnChildControl != null) { StopCoroutine(spawnChildControl); }
    }
}
