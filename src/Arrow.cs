/*
 * Arrow projectile flown along a ParabolMove arc, with three ways to fire: at a bare point, at a
 * point that may hold an opponent, or at a target object. states[0] is the flight sprite;
 * states[1] is the spent sprite, left showing for one second before the object deactivates. A hit
 * calls the opponent's Hit, spawns the effect at effIndex when it is not -1, and deactivates. A
 * miss or a dead target leaves the spent arrow. onCollision runs after landing in both cases.
 */
using UnityEngine;

[RequireComponent(typeof(ParabolMove))]
public class Arrow : MonoBehaviour, IWeapon
{
    [SerializeField] private int effIndex = -1;
    [SerializeField] private SpriteRenderer spriteRenderer = null;
    [SerializeField] private Sprite[] states = null;
    private ParabolMove parabolMove = null;

    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public void Fire(Vector3 pos, float delay = 0f)
    {
        spriteRenderer.sprite = states[0];
        parabolMove.Move(pos, () =>
        {
            spriteRenderer.sprite = states[1];
            Invoke("Off", 1f);
        } , delay);
    }

    public void Fire(Vector3 pos, LayerMask layerOpponent, float damage, System.Action onCollision, float delay = 0f)
    {
        // Looks for opponents within 0.2 units of the aim point; only the first collider returned
        // takes damage.
        Collider2D[] opponents = Physics2D.OverlapCircleAll(pos, 0.2f, layerOpponent);
        if(opponents.Length > 0)
        {
            GameObject opponent = opponents[0].gameObject;
            ICharacter_Receive icharacterReceive = opponent.GetComponent<ICharacter_Receive>();
            ICharacter_Healthy icharacter_Healthy = opponent.GetComponent<ICharacter_Healthy>();
            spriteRenderer.sprite = states[0];
            // Flies to the fixed point, and on landing the hit applies whenever the opponent is
            // still alive, with no check of its distance from the arrow.
            parabolMove.Move(pos, () =>
            {
                if(icharacter_Healthy.isLife())
                {
                    icharacterReceive.Hit(damage, gameObject, 0);
                    if (effIndex > -1)
                    {
                        GameObject objEff = CallEffect.Call(effIndex);
                        objEff.SetActive(true);
                        objEff.transform.position = transform.position + new Vector3(0, 0, -0.001f);
                    }

                    Off();
                }
                else
                {
                    spriteRenderer.sprite = states[1];
                    Invoke("Off", 1f);
                }
                
                if (onCollision != null) onCollision();
            }, 0f);
        }
        else Fire(pos, delay);
        
    }

    public void Fire(GameObject target, float damage, System.Action onCollision, float delay = 0f)
    {
        ICharacter_Body icharacterBody = target.GetComponent<ICharacter_Body>();
        ICharacter_Receive icharacterReceive = target.GetComponent<ICharacter_Receive>();
        ICharacter_Healthy icharacter_Healthy = target.GetComponent<ICharacter_Healthy>();
        spriteRenderer.sprite = states[0];
        // Passes the body's center Transform, so ParabolMove follows the target while the arrow is
        // in flight.
        parabolMove.Move(icharacterBody.center, () =>
        {
            // A hit needs a living target and a landing within sizeBody of its center. For
            // example, with sizeBody 0.4, a landing 0.3 away hits.
            if(icharacter_Healthy.isLife() && Vector2.Distance(icharacterBody.center.position, transform.position) < icharacterBody.sizeBody)
            {
                icharacterReceive.Hit(damage, gameObject, 0);
                if (effIndex > -1)
                {
                    GameObject objEff = CallEffect.Call(effIndex);
                    objEff.SetActive(true);
                    objEff.transform.position = transform.position + new Vector3(0, 0, -0.5f);

                    Off();
                }
                
                Off();
            }
            else
            {
                spriteRenderer.sprite = states[1];
                Invoke("Off", 1f);
            }
            if(onCollision != null) onCollision();
        }, 0f);
    }

    /// <summary>
    /// Called directly and through Invoke, which looks the method up by name, so renaming it breaks
    /// the delayed calls.
    /// </summary>
    void Off()
    {
        gameObject.SetActive(false);
    }
}
