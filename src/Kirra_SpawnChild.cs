/*
 * Spawner variant that releases its children around a fixed spawn point on its body and sends them
 * along the parent's road from the parent's current point. Children are created 0.05 seconds apart
 * with a small random offset, and share the same road-end and death-reward handling as the other
 * spawners. ResetParam also stops an unfinished sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kirra_SpawnChild : Enemy_SpawnChild
{


	private Coroutine spawn;

	/// <summary>
	/// Children appear around this transform rather than at a road point.
	/// </summary>
	[SerializeField] private Transform positionSpawn;

	protected override void SpawnEnemy()
	{
        base.SpawnEnemy();
        spawn =  StartCoroutine(Spawn());
	}

	IEnumerator Spawn() {
		for (int i = 0; i < CountSpawn; i++) {
			 
			GameObject obj = gamePlay_Control.CreateEnemy(enemyDataSpawn.index);
			// Road indices are read per child, so children created later start from wherever the
			// parent has reached by then.
			int indexCurrent = enemySpawnChild_Control.indexCurrent;
			int indexRoad = enemySpawnChild_Control.IndexRoad;
			int indexLane = enemySpawnChild_Control.IndexLane;
            // Each offset falls in -0.3 to 0.3; z is left as the spawn point's own z.
            float x = Random.Range(-1f, 1f);
            float y = Random.Range(-1f, 1f);
            x *= 0.3f;
            y *= 0.3f;
			Vector3 position = positionSpawn.position + new Vector3(x, y, 0);

			obj.transform.position = position;
			IEnemy enemy = obj.GetComponent<IEnemy>();
			enemy.Init();
			// The third argument is the child's own order for the first three and 2 afterwards:
			// children 0 to 4 pass 0, 1, 2, 2, 2.
			enemy.Move(enemySpawnChild_Control.TypeRoad,indexRoad,i < 3 ? i : 2, indexCurrent, () => {
				enemy.DestroyCharacter();
				gamePlay_Control.Healthy -= 1;
				gamePlay_Control.countAllEnemiesInMap--;
			});
			enemy.AddEventOnDie(() => {
				gamePlay_Control.Money += enemy.enemyData.costDie;
			});
			yield return new WaitForSeconds(0.05f);
		}
	}


	public override void ResetParam()
	{
		base.ResetParam();
        // Stopping the sequence keeps the remaining children from appearing after the parent is
        // reset.
        if (spawn != null) { StopCoroutine(spawn); }
	}
}
