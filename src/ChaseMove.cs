/*
 * Homing movement: after ChaseFollow, the object first flies along its facing for timeUp seconds,
 * then steers toward the target with a turn rate that grows over time. If the target becomes
 * inactive, it switches to the first collider on layerMask within 20 units, preferring that
 * collider's body center. Within 0.5 units it turns straight at the target and moves directly in.
 * Within 0.1 units it calls callBack once and stops. All movement runs in FixedUpdate.
 */
using UnityEngine;

public class ChaseMove : MonoBehaviour
{
    [SerializeField] private float speed = 1f;
    [SerializeField] private float speedRotate = 1f;
    [SerializeField] private float timeUp = 1f;
    private LayerMask layerMask = 0;
    
    Transform target = null;
    System.Action callBack;

    bool moveUp = false;
    float timeUpCurrent = 0;
    float speedCurrent;
    float speedRotateCurrent;
    public void ChaseFollow(Transform target, LayerMask layerMask, System.Action callBack)
    {
        this.callBack = callBack;
        this.target = target;
        this.layerMask = layerMask;

        speedRotateCurrent = speedRotate;
        timeUpCurrent = timeUp;

        speedCurrent = speed;
        // Translate uses local space by default, so both the climb and the chase move along the
        // object's own right axis as set by this facing.
        gameObject.LookAt(transform.position + Vector3.up);
        isMove = true;
        moveUp = true;
    }
    bool isMove = false;

    void FixedUpdate()
    {
        if (isMove)
        {
            if (moveUp)
            {
                if (timeUpCurrent > 0)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    timeUpCurrent -= Time.deltaTime;
                }
                else
                {
                    moveUp = false;
                }
            }
            else
            {
                // Switches targets only when the old target exists but is inactive. A null target
                // is never replaced, and the final else branch then calls callBack and stops at
                // once.
                if (target != null && !target.gameObject.activeInHierarchy)
                {
                    Collider2D other = Physics2D.OverlapCircle(transform.position, 20f, layerMask);
                    if (other != null)
                    {
                        if(other.GetComponent<ICharacter_Body>() != null)
                        {
                            target = other.GetComponent<ICharacter_Body>().center;
                        }
                        else
                        {
                            target = other.transform;
                        }
                        
                    }
                }
                
                if (target && Vector2.Distance(transform.position, target.position) > 0.5f)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, StaticFunc.LookAt(transform.position, target.position)), speedRotateCurrent * Time.deltaTime);
                    // The turn rate grows by one per second of chase, so a rocket circling its
                    // target eventually closes in; for example, speedRotate 1 becomes 3 after two
                    // seconds.
                    speedRotateCurrent += Time.deltaTime;
                }
                else if(target && Vector2.Distance(transform.position, target.position) > 0.1f)
                {
                    gameObject.LookAt(target.transform.position);

                    Vector3 pos = Vector2.MoveTowards(transform.position, target.position, speedCurrent * Time.deltaTime);
                    // Takes the target's z so the final approach ends at the target's depth.
                    pos.z = target.position.z;
                    transform.position = pos;
                }
                else
                {
                    if (callBack != null) callBack();
                    isMove = false;
                }
            }
        }
    }
}
