/*
 * Drops a random gem reward when the stealer's bonus Spine event fires. Each reward prefab has its
 * own pool, built in Start to match bonusObjsSource index for index. On the event one prefab is
 * picked at random, a pooled copy is shown just above the enemy, its BonusAction is applied at
 * once, and a sound plays.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

public class EnemyStealer_Bonus : MonoBehaviour
{
    [SerializeField]
    [SpineEvent("", "", true, false)]
    private string eventBonus;

	private Enemy_Control enemy_Control;

    [SerializeField]
    private GameObject[] bonusObjsSource;

	/// <summary>
	/// allListBonus[i] holds the reused copies of bonusObjsSource[i]; the two arrays must keep the
	/// same order.
	/// </summary>
	private List<GameObject>[] allListBonus;

    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    private void Start()
    {
        enemy_Control.AddEvent(OnEvent);

        allListBonus = new List<GameObject>[bonusObjsSource.Length];
        for (int i = 0; i < allListBonus.Length; i++)
        {
            allListBonus[i] = new List<GameObject>();
        }
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventBonus)
        {
            Bonus();
            PlaySound();
        }

    }
    private void PlaySound()
    {
        AudioManager.PlaySoundStatic("Enemies_StealGemDie");
    }
    private void Bonus()
    {

         
        // The integer overload excludes the upper bound, so every prefab is equally likely; at
        // least one prefab must be assigned.
        int index = Random.Range(0, bonusObjsSource.Length);
        GameObject _bonus = StaticFunc.PoolingObj(allListBonus[index], bonusObjsSource[index]);
        _bonus.SetActive(true);
        // Placed half a unit above the enemy and one unit lower in z.
        _bonus.transform.position = transform.position + new Vector3(0, 0.5f, -1);
        IEnemyStealer_Gift iEnemyStealer_Gift = _bonus.GetComponent<IEnemyStealer_Gift>();
        // The reward is granted when the object appears, not when it is collected.
        iEnemyStealer_Gift.BonusAction();
    }
}
