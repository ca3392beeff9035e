/*
 * Periodically disables the towers on a nearby tower plot. Init starts a loop that waits ten
 * seconds, waits until the enemy may attack and is not already attacking, then polls every half
 * second for a tower plot in range that holds at least one tower. When one is found it plays the
 * lock animation; the Spine event in that animation locks the plot's towers for timeLock seconds,
 * and animation completion clears isAction. isAction is read by EnemyLockTower_Control to freeze
 * movement and normal attacks during the animation.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Enemy_LockTower : MonoBehaviour
{
    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateLockTower;

    [SerializeField]
    [SpineEvent("", "", true, false)]
    private string eventLockTower;

    private Enemy_Control enemy_Control;

    /// <summary>
    /// rangerCheck is the search radius around the enemy, timeAction the pause between attempts and
    /// timeLock how long the towers stay disabled.
    /// </summary>
    private float rangerCheck = 2f;
    private float timeAction = 10f;
    private float timeLock = 5f;

    private bool isAction;

    public bool IsAction
    {
        get
        {
            return isAction;
        }
    }

    private ITowerLand iTowerLand;

    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    private void Start()
    {
        enemy_Control.AddEvent(OnEvent);
        enemy_Control.AddEventComplete(OnComplete);
    }

    /// <summary>
    /// Only completion of the lock animation ends the action, so an interrupted animation leaves
    /// isAction set until ResetParam.
    /// </summary>
    private void OnComplete(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateLockTower)
        {
            isAction = false;
        }
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        // Both the animation name and event name must match, so an event with the same name in
        // another animation is ignored.
        if (trackEntry.Animation.Name == stateLockTower && e.Data.Name == eventLockTower)
        {
            LockTower();
        }
    }

    public void Init()
    {
        Action();
    }

    private void Action()
    {
        StartCoroutine(ActionControl());
    }

    /// <summary>
    /// Because the owning control's canAttack also includes !IsAction, this is false for the whole
    /// time the lock animation plays.
    /// </summary>
    private bool canAction
    {
        get
        {
            return enemy_Control.canAttack && !enemy_Control.isAttacking;
        }
    }

    private Vector2 posCheck
    {
        get
        {
            return transform.position;
        }
    }

    private IEnumerator ActionControl()
    {
        WaitForSeconds waitNewTurn = new WaitForSeconds(timeAction);
        WaitForSeconds waitUpdate = new WaitForSeconds(0.5f);
        LayerMask layerTowerLand = LayerMask.GetMask("TowerLand");

        while (true)
        {
            // The wait comes first, so the first lock happens at the earliest ten seconds after
            // Init.
            yield return waitNewTurn;

            yield return new WaitUntil(() => canAction);

            bool hasTarget = false;

            // Polling continues until a target exists, even if the enemy meanwhile loses the
            // ability to act; the check after the loop handles that case.
            while (!hasTarget)
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(posCheck, rangerCheck, layerTowerLand);

                for (int i = 0; i < cols.Length; i++)
                {
                    // OverlapCircleAll matches any collider touching the circle, so this keeps
                    // only plots whose centre is inside the radius.
                    if (Vector3.Distance(posCheck, cols[i].transform.position) < rangerCheck)
                    {
                        ITowerLand _iTowerLand = cols[i].GetComponent<ITowerLand>();
                        if (_iTowerLand != null)
                        {
                            // Empty plots are skipped; if several plots qualify, the last one in
                            // the array becomes the target.
                            if (_iTowerLand.listTower.Count > 0)
                            {
                                hasTarget = true;
                                iTowerLand = _iTowerLand;
                            }
                        }
                    }
                }

                if (!hasTarget)
                {
                    yield return waitUpdate;
                }
            }

            // Finding a target can take many polls, so the ability to act is checked again; if it
            // was lost, this attempt is dropped and the loop waits another full timeAction.
            if (canAction)
            {
                isAction = true;
                enemy_Control.CallAnimation(stateLockTower, false, 1, true);
            }
        }
    }

    private void LockTower()
    {
        // Uses the plot chosen by the most recent successful search.
        iTowerLand.DisableTower(timeLock);
    }

    /// <summary>
    /// Clears the action flag when the enemy is destroyed so a reused instance does not start
    /// frozen.
    /// </summary>
    public void ResetParam()
    {
        isAction = false;
    }
}
