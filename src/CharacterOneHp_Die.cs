/*
 * Plays the death animation and an effect, then fades the character out and destroys it once the
 * animation has had time to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class CharacterOneHp_Die : Character_Die
{
    [SerializeField, SpineAnimation] protected string stateDie;
    
    public override void CallDie()
    {
        base.CallDie();
        CallStateDie();
    }

    private void CallStateDie()
    {
        character_Control.CallAnimation(stateDie, false);
        GameObject eff = CallEffect.Call(20);
        eff.SetActive(true);
        eff.transform.position = transform.position + new Vector3(0, 0, 5);

        OnEndStateDie();
    }

    protected virtual void Off()
    {
        character_Control.DestroyCharacter();
    }

    protected virtual void OnEndStateDie()
    {
        StartCoroutine(Fade());
    }

    protected float timeDie => character_Control.GetDuration(stateDie);

    /// <summary>
    /// Waits for the length of the die animation plus 0.5 s, then lowers alpha by 5 per second, so
    /// the fade itself takes about 0.2 s, which is roughly 12 frames at 60 fps.
    /// </summary>
    private IEnumerator Fade()
    {
        yield return new WaitForSeconds(timeDie);
        yield return new WaitForSeconds(0.5f);
        float alpha = 1;
        float speed = 5f;

        // The tint is forced to white during the fade, which replaces any other color set on the
        // character.
        Color c = Color.white;
        while (alpha > 0)
        {
            c.a = alpha;
            character_Control.mainColor = c;
            alpha -= Time.deltaTime * speed;
            yield return null;
        }

        Off();
    }
}
