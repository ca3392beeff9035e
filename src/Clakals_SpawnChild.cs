/*
 * Spawner variant that, on each spawn event, shakes the camera and releases its children onto the
 * road slightly ahead of itself. Children are created one by one, 0.2 seconds apart, each with a
 * small random offset, then started along the same road as the parent. Each child reduces health
 * and the enemy count if it reaches the end, and pays its death reward if killed. ResetParam also
 * stops an unfinished spawn sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Clakals_SpawnChild : Enemy_SpawnChild
{


	private Coroutine spawn;
	protected override void SpawnEnemy()
	{
		base.SpawnEnemy();
		mainCamera.Camera_Sub.Instance.Vibrate(0.6f);
		spawn = StartCoroutine(Spawn());
	}

    IEnumerator Spawn() {
		// Points are taken from the parent's own road type and index, so children join the same
		// road.
		List<Vector3> listPoint = Extension.map_Sub(this).GetPointsInRoad(enemySpawnChild_Control.TypeRoad, enemySpawnChild_Control.IndexRoad, 0);
        for(int i = 0; i < CountSpawn; i++) {
			GameObject obj = gamePlay_Control.CreateEnemy(enemyDataSpawn.index);
            float x = UnityEngine.Random.Range(-1f, 1f) * 0.5f;
            float y = UnityEngine.Random.Range(-1f, 1f) * 0.5f;
            // Children appear two points ahead of the parent, clamped to the second-to-last point:
            // at point 3 on a 10-point road they start at 5, at point 7 they start at 8.
            int index = Mathf.Min(enemySpawnChild_Control.indexCurrent + 2, enemySpawnChild_Control.ListPoint.Count - 2);
            Vector3 position = listPoint[index] + new Vector3(x, y, y);
            // The jittered y is copied into z, the same y-to-z rule used for positions elsewhere
            // here.
            position.z = position.y;
            obj.transform.position = position;
            IEnemy enemy = obj.GetComponent<IEnemy>();
            enemy.Init();
            // The callback runs when the child reaches the road's end: it removes the child, takes
            // one point of health and lowers the on-map enemy count.
            enemy.Move(enemySpawnChild_Control.TypeRoad, enemySpawnChild_Control.IndexRoad, i % 3, index, () => {
                enemy.DestroyCharacter();
                gamePlay_Control.Healthy -= 1;
                gamePlay_Control.countAllEnemiesInMap--;
            });
            enemy.AddEventOnDie(() => {
                gamePlay_Control.Money += enemy.enemyData.costDie;
            });
            yield return new WaitForSeconds(0.2f);
        }
    }

	public override void ResetParam()
	{
        base.ResetParam();
        // Stopping the sequence keeps the remaining children from appearing after the parent is
        // reset.
        if(spawn != null) { StopCoroutine(spawn); }
	}
}
