/*
 * Lightning beam stretched every frame from its own position to the opponent: it faces the
 * opponent and sets its x scale to the 2D distance between them. OnEnd hides the beam, runs the
 * callback and clears both references.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    GameObject opponent = null;
    System.Action callBack;

    public void Fire(GameObject opponent, System.Action callBack)
    {
        this.opponent = opponent;
        this.callBack = callBack;
        Rotate();
    }

    void OnEnd()
    {
        gameObject.SetActive(false);
        if (callBack != null) callBack();
        // Clearing the opponent stops Rotate from re-aiming the beam after it ends.
        opponent = null;
        callBack = null;
    }

    void Rotate()
    {
        if (opponent != null)
        {
            gameObject.LookAt(opponent.transform.position);
            transform.localScale = new Vector3(Vector2.Distance(transform.position, opponent.transform.position), 1, 1);
        }
    }

    void Update()
    {
        Rotate();
    }
}
