/*
 * Holds its GameObject at a target position plus an offset every frame. When the time limit runs
 * out or the caller-supplied condition turns false, it stops and deactivates itself.
 */
using UnityEngine;

public class EffectFollow : MonoBehaviour {

    private Transform target;
    private Vector3 offset;
    private float time;
    private System.Func<bool> condition;
    private bool isFollow;


    public void FollowTarget(Transform target,Vector3 offset,float time,System.Func<bool> condition) {
        this.target = target;
        this.offset = offset;
        this.time = time;

        this.condition = condition;
        isFollow = true;
    }

    void Update()
    {
        if (isFollow) {
            // condition is evaluated before the time check, so it runs on every frame while
            // following. The effect stops on the first frame where either test fails.
            if (condition() && time > 0)
            {
                transform.position = target.transform.position + offset;

                time -= Time.deltaTime;
            }
            else {
                isFollow = false;
                gameObject.SetActive(false);
            }
        }
    }
}
