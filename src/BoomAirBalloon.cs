/*
 * Flies a bomb in a straight line to a point. On arrival it damages every collider within
 * rangerExplosive on layerOpponent that carries an ICharacter_Receive.
 */
using UnityEngine;

public class BoomAirBalloon : MonoBehaviour
{
    [SerializeField] private LayerMask layerOpponent = 0;
    [SerializeField] float rangerExplosive = 0.5f;
    private StraightMove straightMove = null;

    void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void Fire(Vector3 pos, float damage)
    {
        straightMove.Move(pos, () =>
        {
            Collider2D[] opponents = Physics2D.OverlapCircleAll(pos, rangerExplosive, layerOpponent);
            foreach (var item in opponents)
            {
                // Colliders without the receiver component are skipped.
                ICharacter_Receive iCharacter_Receive = item.GetComponent<ICharacter_Receive>();
                if (iCharacter_Receive != null)
                {
                    iCharacter_Receive.Hit(damage, gameObject, 0);
                }
            }
        });
    }
}
