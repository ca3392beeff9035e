/*
 * Straight-line arrow that waits out a delay with its sprite hidden, then flies with StraightMove
 * to a point or to a character's center. On arrival it plays the hit effect, switches to the spent
 * sprite and deactivates later, restoring the flight sprite for the next shot. Only the character
 * overload deals damage, and only if that character is still alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowStraight : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon = null;
    [SerializeField] private Sprite[] states = null;
    private StraightMove straightMove = null;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, float delay)
    {
        StartCoroutine(FireDelay(pos, delay));
    }

    IEnumerator FireDelay(Vector3 pos, float delay)
    {
        // A null sprite keeps the arrow invisible for the whole delay.
        icon.sprite = null;
        yield return new WaitForSeconds(delay);
        icon.sprite = states[0];
        straightMove.Move(pos, () =>
        {
            CallEff();
            icon.sprite = states[1];
            Invoke("Off", 1f);
        });
    }

    public void Fire(ICharacter iCharacter, float damage, float delay)
    {
        StartCoroutine(FireDelay(iCharacter, damage, delay));
    }

    IEnumerator FireDelay(ICharacter iCharacter, float damage, float delay)
    {
        icon.sprite = null;
        yield return new WaitForSeconds(delay);
        icon.sprite = states[0];
        // The center is read once, after the delay; a character that moves later isn't followed.
        straightMove.Move(iCharacter.center.position, () =>
        {
            if (iCharacter.isLife())
            {
                iCharacter.Hit(damage, this.gameObject, 0);
            }

            CallEff();

            icon.sprite = states[1];
            Invoke("Off", 2f);
        });
    }

    void Off()
    {
        // Resets the sprite so a reused arrow shows its flight state on the next shot.
        icon.sprite = states[0];
        gameObject.SetActive(false);
    }

    void CallEff()
    {
        GameObject eff = CallEffect.Call((int)Eff.EffHit1);
        eff.transform.position = transform.position + new Vector3(0, 0, 2f);
        eff.gameObject.SetActive(true);
    }
}
