/*
 * Cannonball flown along a ParabolMove arc that follows a target Transform, dealing area damage on
 * landing. The caller must set ranger and stun before Fire. At ranger's default of 0, the distance
 * check below never passes, so no one is damaged. After damage it spawns the given effect and the
 * bomb effect, plays the explosion sound, deactivates, then calls onCollision.
 */
using UnityEngine;

[RequireComponent(typeof(ParabolMove))]
public class Cannon : MonoBehaviour
{
    private ParabolMove parabolMove = null;

    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public float ranger { get; set; }

    public bool stun { get; set; }

    public void Fire(Transform target, LayerMask layerMask, float damage, System.Action onCollision, int effIndex)
    {
        parabolMove.Move(target, () =>
        {
            Collider2D[] opponents = Physics2D.OverlapCircleAll(target.position, ranger, layerMask);
            for (int i = 0; i < opponents.Length; i++)
            {
                // Also checks the distance from each collider's pivot, since OverlapCircleAll
                // matches any collider whose shape touches the circle, even when its pivot lies
                // outside.
                if (Vector3.Distance(opponents[i].transform.position, target.position) < ranger)
                {
                    ICharacter_Receive iCharacter_Receive = opponents[i].GetComponent<ICharacter_Receive>();
                    iCharacter_Receive.Hit(damage, gameObject, 0);

                    // Every stun lasts a fixed two seconds.
                    if (stun) iCharacter_Receive.Stun(2f);
                }
            }

            GameObject objEff = CallEffect.Call(effIndex);
            objEff.SetActive(true);
            objEff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            GameObject bomb = CallEffect.Call((int)Eff.EffBomb);
            bomb.SetActive(true);
            bomb.transform.position = transform.position + new Vector3(0, 0, 5);

            AudioManager.PlaySoundStatic("TowerCannon_BombExplosive");

            gameObject.SetActive(false);

            if (onCollision != null) onCollision();
        }, 0f);
    }

    void Off()
    {
        gameObject.SetActive(false);
    }
}
