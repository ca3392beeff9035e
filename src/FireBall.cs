/*
 * Homing fireball driven in Update. Fire stores the attacker, damage and target; each frame the
 * ball then moves toward the target's center, slightly in front on z, at speed. It ends when it
 * comes within 0.1 units or the target dies; either way it invokes onCollision, plays the effect
 * and deactivates. A separate timer also deactivates it, with the effect, after timeDestroy
 * seconds.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    [SerializeField] private int effIndex = -1;
    [SerializeField] private float speed = 1f;
    private ICharacter iCharacter = null;
    private GameObject attacker = null;
    private float damage = 0f;

    [SerializeField] private float timeDestroy = 5f;
    private bool isFire = false;
    private float t = 0;

    public System.Action onCollision { get; set; }

    public void Fire(GameObject attacker, GameObject opponent, float damage)
    {
        if (opponent)
        {
            this.attacker = attacker;
            this.damage = damage;
            this.iCharacter = opponent.GetComponent<ICharacter>();
            // Resets the lifetime so a reused fireball gets its full timeDestroy.
            t = 0;
            isFire = true;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // The timer runs even before Fire, so an enabled but idle fireball still expires.
        if(t < timeDestroy)
        {
            t += Time.deltaTime;
        }
        else
        {
            CallEff();
            gameObject.SetActive(false);
            return;
        }

        if (isFire)
        {
            if (iCharacter.isLife() && Vector2.Distance(transform.position, iCharacter.center.position) > 0.1f)
            {
                Vector3 pos = Vector3.MoveTowards(transform.position, iCharacter.center.position + new Vector3(0, 0, -0.1f), speed * Time.deltaTime);
                gameObject.LookAt(pos);
                transform.position = pos;
            }
            else
            {
                // Also reached when the target died in flight. In that case no damage is dealt,
                // but onCollision and the effect still run.
                if (iCharacter.isLife())
                {
                    iCharacter.Hit(damage, attacker, 0);
                }

                if (onCollision != null) onCollision();
                isFire = false;

                CallEff();

                gameObject.SetActive(false);
            }
        }
    }

    void CallEff()
    {
        if (effIndex > -1)
        {
            GameObject objEff = CallEffect.Call(effIndex);
            objEff.SetActive(true);
            objEff.transform.position = transform.position;
        }
    }
}
