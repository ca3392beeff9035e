/*
 * Registers the dormant bird as an enemy on the map, hides its collider and blood, and kills it
 * once it is the only enemy left after the last enemies are called.
 */
using System.Collections;
using UnityEngine;

public class GoldenBird_Activation : MonoBehaviour
{

	private Collider2D col;
	private GoldenBird_Control goldenBird_Control;
    private void Awake()
    {
		col = GetComponent<Collider2D>();
		goldenBird_Control = GetComponent<GoldenBird_Control>();
	}

	[SerializeField] private GameObject blood;

	private GamePlay_Control gamePlay
	{
		get
		{
			return Extension.gamePlay_Control(this);
		}
	}

    private void Start()
    {
		gamePlay.onCallAllEnemies += OnCallAllEnemies;
    }

    private void OnCallAllEnemies()
    {
        StartCoroutine(WaitKillAllEnemies());
    }

    IEnumerator WaitKillAllEnemies()
    {
        // Init added the bird to the count, so a count of 1 means every other enemy is gone.
        yield return new WaitUntil(() => gamePlay.countAllEnemiesInMap == 1);
        // A hit equal to MaxHp is used to finish the bird.
        goldenBird_Control.Hit(goldenBird_Control.MaxHp,gameObject);
    }

	public void Init()
	{
		// The collider is off so the bird cannot be targeted while dormant.
		Active(false);
		Extension.gamePlay_Control(this).countAllEnemiesInMap ++;

    }

    private void Active(bool active)
	{
		col.enabled = active;
		blood.SetActive(active);
	}
}
