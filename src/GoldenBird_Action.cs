/*
 * Dormant bird that wakes when wave 2 is called and then fires lasers at random targets within its
 * range until it dies. After the awake animation, IEAction loops: it waits while the bird is
 * alive, shows the ready pose, polls every half second for opponents, picks one at random, plays
 * the attack animation sped up to fit a random 0.5 to 2 second interval, then waits out that
 * interval. The attack Spine event fires a pooled laser at the chosen opponent. The field t is the
 * shared wait counter, which ReloadWaitAttack can overwrite from outside.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;

public class GoldenBird_Action : MonoBehaviour
{
    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateAwake;

    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateIdle;

    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateReadyAttack;

    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateAttack;

    [SerializeField]
    [SpineEvent("", "", true, false)]
    private string eventAttack;

	private GoldenBird_Control goldenBird_Control;
    private void Awake()
    {
         
        goldenBird_Control = GetComponent<GoldenBird_Control>();
    }

    private void Start()
    {
		goldenBird_Control.AddEvent(OnEvent);
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (trackEntry.Animation.Name == stateAttack && e.Data.Name == eventAttack)
        {
            AttackOpponent();
        }
    }

    /// <summary>
    /// Centre of the range check, separate from the bird's own transform.
    /// </summary>
    [SerializeField] private Transform rangerObj;

    /// <summary>
    /// Elapsed time of the current wait between attacks; IEAction and ReloadWaitAttack both write
    /// it.
    /// </summary>
    float t;

    /// <summary>
    /// The bird stays dormant until the game calls a wave; subscription happens on every Init.
    /// </summary>
    public void Init()
    {
        Extension.gamePlay_Control(this).onCallWave += OnCallWave;
    }

    private void OnCallWave(int wave)
    {
         
        // Only wave 2 wakes the bird; other waves are ignored.
        if (wave == 2)
        {
            Action();
        }
    }

    bool canAction
    {
        get
        {
            return goldenBird_Control.isLife();
        }
    }
    private void Action()
    {
         
        goldenBird_Control.CallAnimation(stateAwake, false, 1f, true);
        // Idle is queued to follow the awake animation once.
        goldenBird_Control.AddAnimation(stateIdle, true);
        AudioManager.PlaySoundStatic("StoneBird_Awake");
        StartCoroutine(IEAction());
    }
    /// <summary>
    /// Each read gives a new random value, so callers that need it twice must store it first.
    /// </summary>
    float timeAttack
    { 
    get
        {
    
            return Random.Range(0.5f, 2f);
        }
    }
    float ranger
    {
        get
        {
            return goldenBird_Control.characterData.ranger;
        }
    }

    /// <summary>
    /// z is set to y to match the y-to-z rule used for positions.
    /// </summary>
    Vector3 posCheck
    {
        get
        {
            Vector3 pos = rangerObj.position;
            pos.z = pos.y;
            return pos;
        }
    }

    GameObject opponent;
    [SerializeField]
    private LayerMask layerOpponent = 0;


    [SerializeField]
    private Transform posAttack;
    [SerializeField]
    private GameObject laserSource;

    List<GameObject> listLaser = new List<GameObject>();




    /// <summary>
    /// If called during the wait in IEAction, t jumps to a new value of 0.5 to 2: with a 1.8 second
    /// interval and t reset to 1.5, only 0.3 seconds remain, and a value above the interval ends
    /// the wait at once.
    /// </summary>
    public void ReloadWaitAttack()
    {
        t = timeAttack;
    }

    IEnumerator IEAction()
    {
        // Attacks cannot begin before the awake animation has finished.
        yield return new WaitForSeconds(goldenBird_Control.GetDuration(stateAwake));
        while (true)
        {
            yield return new WaitUntil(() => canAction);
            goldenBird_Control.CallAnimation(stateReadyAttack, true, 1f, false);
            bool hasOpponent = false;
            while (!hasOpponent && canAction)
            {
                // The circle query is narrowed to colliders whose centre is inside the range, then
                // one is chosen at random.
                List<Collider2D> colls = new List<Collider2D>(Physics2D.OverlapCircleAll(posCheck, ranger, layerOpponent)).Where(x => Vector3.Distance(x.transform.position, posCheck) < ranger).ToList();
                if (colls.Count > 0)
                {
                    hasOpponent = true;
                    opponent = colls[Random.Range(0, colls.Count)].gameObject;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }

            }
            // Captured once so the animation speed and the wait below use the same interval.
            float timeAttack = this.timeAttack;
            if (canAction)
            {

                float durationAttack = goldenBird_Control.GetDuration(stateAttack);
                // Shorter intervals speed the animation up so it fits: a 1.2 second attack in a
                // 0.8 second interval plays at 1.5; with a 1.5 second interval it plays at 1.
                float timeScale = timeAttack > durationAttack ? 1f : durationAttack/timeAttack;
                 
                goldenBird_Control.CallAnimation(stateAttack, false, timeScale, true);
                goldenBird_Control.AddAnimation(stateIdle, true);
            }
            t = 0;
            // The wait runs even if the bird died during the search.
            while (t < timeAttack)
            {
                t += Time.deltaTime;
                yield return null;
            }

        }
    }

    float damage
    {
        get
        {
            return goldenBird_Control.characterData.damage;
        }
    }
    private void AttackOpponent()
    {
        // The opponent may have been destroyed between target choice and the event; a destroyed
        // object compares equal to null here.
        if (opponent != null)
        {
             
            GameObject laser = StaticFunc.PoolingObj(listLaser, laserSource);
            laser.SetActive(true);
            laser.transform.position = posAttack.position;
            // Damage is read from the bird's data at fire time.
            laser.GetComponent<Laser>().Fire(damage, opponent);
        }
    }


}
