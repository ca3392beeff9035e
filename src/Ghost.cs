/*
 * Ghost that rises half a unit, then chases the opponent's body center until within sizeBody, then
 * makes the opponent dizzy for timeGhost seconds if it is alive. Afterwards it spawns the ghost
 * effect just in front and deactivates. Both moves run in a coroutine, one step per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ghost : MonoBehaviour
{
    [SerializeField] private float speedMove = 1f;

    public void AttackOpponent(GameObject opponent, float timeGhost)
    {
        StartCoroutine(AttackControl(opponent, timeGhost));
    }

    IEnumerator AttackControl(GameObject opponent, float timeGhost)
    {
        Vector3 posHead = transform.position + new Vector3(0, 0.5f, 0);
        // Exact equality does end the rise, because MoveTowards lands exactly on posHead once the
        // remaining distance is smaller than one step.
        while (transform.position != posHead)
        {
            transform.position = Vector3.MoveTowards(transform.position, posHead, speedMove * Time.deltaTime);
            yield return null;
        }

        ICharacter_Body iCharacter_Body = opponent.GetComponent<ICharacter_Body>();
        // Stops at the body's edge rather than its center; for example, with sizeBody 0.3 the
        // chase ends 0.3 units away.
        while (Vector3.Distance(transform.position, iCharacter_Body.center.position) > iCharacter_Body.sizeBody)
        {
            transform.position = Vector3.MoveTowards(transform.position, iCharacter_Body.center.position, speedMove * Time.deltaTime);
            yield return null;
        }

        GhostAction(opponent, timeGhost);
    }

    void GhostAction(GameObject opponent, float timeGhost)
    {
        if (opponent.GetComponent<ICharacter_Healthy>().isLife())
        {
            opponent.GetComponent<ICharacter_Receive>().Dizzy(timeGhost);
        }

        GameObject objEff = CallEffect.Call((int)Eff.EffGhost);
        objEff.SetActive(true);
        objEff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

        gameObject.SetActive(false);
    }
}
