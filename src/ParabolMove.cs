using System;
using UnityEngine;

/// <summary>
/// Fakes a 3D throw in 2D. Height uses the launch angle, ground travel uses cosP and sinP, and the
/// ground part on y is scaled by scalePlane before being added to screen y.
/// </summary>
public class ParabolMove : MonoBehaviour
{
    [SerializeField] private float gravityScale = 1f;
    [SerializeField] private float scalePlane = 0.7f;
    [SerializeField] private float angle = 70;
    [SerializeField] private float timeScale = 1;
    [SerializeField] private bool isRotate = false;

    private System.Action OnMoveSuccess;
    Transform target = null;

    /// <summary>
    /// Gravity in units/s², so a gravityScale of 1 gives 9.8.
    /// </summary>
    float g { get { return gravityScale * 9.8f; } }
    float cosP, sinP, sinA, cosA;
    float v0;
    Vector3 pos0, offset;
    float tEnd;
    float t;
    Vector3 dir;

    void Awake()
    {
        sinA = Mathf.Sin(angle * Mathf.PI / 180);
        cosA = Mathf.Cos(angle * Mathf.PI / 180);
    }

    public void Move(Transform target, System.Action OnMoveSuccess, float delay = 0)
    {
        this.target = target;
        Move(target.position, OnMoveSuccess, delay);
    }

    public void Move(Vector3 positionTarget, System.Action OnMoveSuccess, float delay = 0)
    {
        this.OnMoveSuccess = OnMoveSuccess;

        //init
        pos0 = transform.position;
        // Depth follows screen y, the same rule that z uses during flight.
        pos0.z = pos0.y;

        //update lai pos
        transform.position = pos0;

        // With a transform target, the start point is rebuilt each step as target minus offset, so
        // the whole arc moves with the target.
        if (target) offset = target.position - pos0;
        
        Vector3 v2 = positionTarget;
        v2.z = transform.position.z;

        // Vector2.Angle is unsigned, from 0 to 180 measured off +x.
        float angleXDirection = Vector2.Angle(v2 - transform.position, Vector2.right);

        sinP = Mathf.Sin(angleXDirection * Mathf.PI / 180);
        cosP = Mathf.Cos(angleXDirection * Mathf.PI / 180);

        //ve phan dien direction distance target pos
        dir = positionTarget - pos0;

        // dis is the path length v0·tEnd along the launch direction, whose x part dis·cosA·cosP
        // must cover the x gap. For example, an x gap of 2 at angle 70 with cosP 1 gives dis ≈
        // 5.85.
        float dis = (positionTarget.x - pos0.x) / (cosA * cosP);

        // Solves for landing at the target's y. Continuing the example, with the same y and sinP
        // 0: tEndSquared = 5.85·0.940·2/9.8 ≈ 1.12, so tEnd ≈ 1.06 s and v0 ≈ 5.52.
        float tEndSquared = (pos0.y + dis * sinA + scalePlane * dis * cosA * sinP - positionTarget.y) * 2 / g;
        tEnd = Mathf.Sqrt(tEndSquared);

        v0 = dis / tEnd;

        //phan t
        t = Time.fixedDeltaTime * timeScale;

        //tinh toan so dong
        float y = pos0.y + v0 * t * sinA - g * t * t / 2;

        //phan vector vz
        float Vz = v0 * t * cosA;

        //vx,vy phan vector tai t
        float Vx = pos0.x + Vz * cosP;
        float Vy = Vz * sinP;

        //debug Z, direction with distance Xtt and YTT
        float z = (dir.y * (Vx - pos0.x) / dir.x) + pos0.y;

        //position currrent
        Vector3 posCurrent = new Vector3(Vx, y + scalePlane * Vy, z);
        if (isRotate) gameObject.LookAt(posCurrent);

        // Flight starts after delay, and until then the object stays at pos0.
        Invoke("CallFire", delay);
    }

    void CallFire()
    {
        isMove = true;
    }

    bool isMove = false;
    void FixedUpdate()
    {
        if (isMove)
        {
            //di chuyen vao target
            if (t < tEnd)
            {
                t += Time.fixedDeltaTime * timeScale;
                // Clamped so the last step lands exactly at tEnd, which is the target point.
                t = Math.Min(t, tEnd);    //t ko dc vuot qua tEnd

                Vector3 posX = pos0;
                if (target != null)
                {
                    posX = target.position - offset;
                }

                float y = posX.y + v0 * t * sinA - g * t * t / 2; //tinh toan phan do dong

                //phan vector vz
                float Vz = v0 * t * cosA;

                float Vx = posX.x + Vz * cosP;
                float Vy = Vz * sinP;

                float z = (dir.y * (Vx - posX.x) / dir.x) + posX.y;

                //position currrent
                Vector3 posCurrent = new Vector3(Vx, y + scalePlane * Vy, z);
                if (isRotate) gameObject.LookAt(posCurrent);

                transform.position = posCurrent;
            }
            else
            {
                // target is cleared so a later Move with a point does not keep following it. The
                // callback runs after isMove is cleared, so it may start a new Move.
                target = null;
                //update lai da toi dich, ket thuc
                isMove = false;
                if (OnMoveSuccess != null)
                    OnMoveSuccess();
            }
        }
    }
}
