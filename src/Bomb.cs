/*
 * Lobbed bomb that flies along a ParabolMove arc to where the opponent's center was at launch. On
 * landing it deals damage only if that center is still within 0.5 units of the launch point. It
 * then deactivates and spawns effect 25 at half scale, one unit in front. A null opponent
 * deactivates the bomb at once.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    private ParabolMove parabolMove = null;

    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public void Fire(GameObject opponent, float damage)
    {
        if (opponent != null)
        {
            ICharacter_Body iCharacter = opponent.GetComponent<ICharacter_Body>();
            ICharacter_Receive iCharacter_Receive = opponent.GetComponent<ICharacter_Receive>();
            Vector3 pos = iCharacter.center.position;
            parabolMove.Move(pos, () =>
            {
                // Compares the remembered aim point with the current center, so a target that has
                // moved 0.5 units or more escapes.
                if (Vector3.Distance(pos, iCharacter.center.position) < 0.5f)
                {
                    iCharacter_Receive.Hit(damage, gameObject, 0);
                }
                gameObject.SetActive(false);

                GameObject explosive = CallEffect.Call(25);
                explosive.SetActive(true);
                explosive.transform.localScale = Vector3.one * 0.5f;
                explosive.transform.position = transform.position + new Vector3(0, 0, -1);
            }, 0);
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }
    }
}
