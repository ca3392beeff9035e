/*
 * Fires a pooled fireball from a fixed muzzle point at the current opponent on each attack event,
 * after the base attack has run. Fireballs are reused from listfireBall rather than created each
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyOrangeDragon_Attack : EnemyCarry_Attack
{

	[SerializeField] private GameObject fireBallSource; [SerializeField] private Transform posAttackFireBall;
	private List<GameObject> listfireBall = new List<GameObject>();

	protected override void OnEventAttack()
	{
		base.OnEventAttack();
		// PoolingObj reuses an object from listfireBall or makes one from fireBallSource, so the
		// same list must persist across attacks.
		GameObject fireBallObj = StaticFunc.PoolingObj(listfireBall, fireBallSource);
		fireBallObj.SetActive(true);
		fireBallObj.transform.position = posAttackFireBall.position;
		FireBall fireBall = fireBallObj.GetComponent<FireBall>();
		fireBall.Fire(gameObject, opponent, damage);
	}

}
