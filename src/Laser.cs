/*
 * Laser bolt that plays the laser sound and flies straight to the opponent's center as read at
 * launch. On arrival it hits only if that center is still within 0.2 units. It always spawns the
 * laser-hit effect and deactivates. An opponent without ICharacter deactivates the bolt at once.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    private StraightMove straightMove = null;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(float damage, GameObject opponent)
    {
        ICharacter iCharacter = opponent.GetComponent<ICharacter>();
        if (iCharacter != null)
        {
            AudioManager.PlaySoundStatic("Laser");
            straightMove.Move(iCharacter.center.position, () =>
            {
                if (Vector3.Distance(iCharacter.center.position, transform.position) < 0.2f)
                {
                    iCharacter.Hit(damage, gameObject, 0);
                }

                GameObject objEff = CallEffect.Call((int)Eff.EffLaserHit);
                objEff.SetActive(true);
                objEff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

                gameObject.SetActive(false);
            });
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }
    }
}
