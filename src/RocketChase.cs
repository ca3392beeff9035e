/*
 * Homing rocket that uses ChaseMove to follow the opponent's body center. On arrival it damages
 * each collider on layerMask whose pivot lies within 0.5 units plus half its sizeBody. It then
 * spawns effect 25, plays the rocket explosion sound and deactivates.
 */
using UnityEngine;

public class RocketChase : MonoBehaviour
{
    private ChaseMove chaseMove = null;

    void Awake()
    {
        chaseMove = GetComponent<ChaseMove>();
    }

    public void Fire(GameObject opponent, float damage, LayerMask layerMask)
    {
        ICharacter_Body iCharacter = opponent.GetComponent<ICharacter_Body>();

        chaseMove.ChaseFollow(iCharacter.center, layerMask, () =>
        {
            Collider2D[] opponents = Physics2D.OverlapCircleAll(transform.position, 0.5f, layerMask);
            for (int i = 0; i < opponents.Length; i++)
            {
                ICharacter_Body iCharacter_Body = opponents[i].GetComponent<ICharacter_Body>();
                // For example, with sizeBody 0.4 the reach for that collider is 0.7 units. Every
                // collider found must carry ICharacter_Body and ICharacter_Receive.
                if (Vector3.Distance(opponents[i].transform.position, transform.position) < 0.5f + iCharacter_Body.sizeBody / 2)
                {
                    opponents[i].GetComponent<ICharacter_Receive>().Hit(damage, gameObject, 0);
                }
            }

            GameObject objEff = CallEffect.Call(25);
            objEff.SetActive(true);
            objEff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            AudioManager.PlaySoundStatic("TowerCannon_RocketExplosive");

            gameObject.SetActive(false);
        });
    }
}
