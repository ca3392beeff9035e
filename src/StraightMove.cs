using UnityEngine;
using System;

public class StraightMove : MonoBehaviour {
    private Vector3 posTo = Vector3.zero;
    //Speed
    [SerializeField]
    public float speedMove = 1;
    [SerializeField]
    private bool lookAtHead = true;
    // Check
    private bool isMove;
    // Action Move
    private Action onMoveTo;

    /// <summary>
    /// Replaces any pending callback; it fires once when the exact target is reached, after movement
    /// stops, so it may start the next move.
    /// </summary>
    public void Move(Vector3 posTo, Action onMoveTo) {
        this.onMoveTo = onMoveTo;
        this.posTo = posTo;
        isMove = true;
    }

    void Update () {
        if (!isMove) return;
        // MoveTowards never overshoots, so exact equality with posTo is reached.
        if (transform.position != posTo) {
            Vector3 pos = Vector3.MoveTowards(transform.position, posTo, speedMove * Time.deltaTime);

            //看向移動方向
            if(lookAtHead)
                gameObject.LookAt(pos);

            transform.position = pos;
        }
        else {
            // Move To End
            isMove = false;

            if (onMoveTo != null)
                onMoveTo();
        }
    }
    /// <summary>
    /// Halts movement without invoking the callback.
    /// </summary>
    public void StopMove() {
        isMove = false;
    }
}
