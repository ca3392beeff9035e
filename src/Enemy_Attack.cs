/*
 * An enemy's fight: every half second without a target it looks for one in range on the opponent
 * layers; with one it plays the attack, and the Spine attack event deals the damage. WaitNextTurn
 * is the pause between attacks.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Enemy_Attack : Character_Attack
{
    [SerializeField, SpineAnimation] private string stateAttackOpponent;
    [SerializeField, SpineEvent] private string eventAttackOpponent;
    [SerializeField] protected LayerMask layerOpponent;

    protected Enemy_Control enemy_Control;

    protected Vector3 posCheckAttack => transform.position;
    protected float ranger => enemy_Control.enemyData.ranger;
    protected float damage => enemy_Control.enemyData.damage;

    protected virtual void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    protected virtual void Start()
    {
        enemy_Control.AddEvent(OnEventAttackOpponent);
    }

    private void OnEnable()
    {
        StartCoroutine(AttackControl());
    }

    private IEnumerator AttackControl()
    {
        WaitForSeconds waitUpdate = new WaitForSeconds(0.5f);
        while (true)
        {
            if (!hasOpponent || !AcceptOpponent(opponent))
            {
                ResetParam();
                if (enemy_Control.canAttack)
                {
                    var cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                    for (int i = 0; i < cols.Length && !hasOpponent; i++)
                    {
                        if (AcceptOpponent(cols[i].gameObject))
                        {
                            hasOpponent = true;
                            opponent = cols[i].gameObject;
                        }
                    }
                }
            }
            if (hasOpponent && enemy_Control.canAttack)
            {
                AttackOpponent(opponent);
                yield return StartCoroutine(WaitNextTurn());
            }
            else
            {
                yield return waitUpdate;
            }
        }
    }

    protected virtual IEnumerator WaitNextTurn()
    {
        yield return new WaitForSeconds(enemy_Control.enemyData.timeAttack);
    }

    protected virtual void AttackOpponent(GameObject opponent)
    {
        enemy_Control.RotateFollow(opponent.transform.position);
        enemy_Control.CallAnimation(stateAttackOpponent, false, 1, true);
    }

    /// <summary>
    /// One target at a time: it must not be fighting another unit.
    /// </summary>
    protected virtual bool AcceptOpponent(GameObject opponent)
    {
        var iAtk = opponent.GetComponent<ICharacter_Attack>();
        return AcceptMultiOpponent(opponent) && (iAtk == null || iAtk.opponent == null || iAtk.opponent == gameObject);
    }

    /// <summary>
    /// Alive, on an opponent layer, within range plus half its body, and a kind this enemy can hit.
    /// </summary>
    protected bool AcceptMultiOpponent(GameObject opponent)
    {
        var iBody = opponent.GetComponent<ICharacter_Body>();
        return opponent.activeInHierarchy
            && opponent != gameObject
            && opponent.CompareLayer(layerOpponent)
            && iBody.isLife()
            && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger + iBody.sizeBody / 2
            && isInListCanAttack(opponent);
    }

    private void OnEventAttackOpponent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventAttackOpponent && hasOpponent)
        {
            OnEventAttack();
        }
    }

    protected virtual void OnEventAttack()
    {
        opponent.GetComponent<ICharacter>().Hit(damage, gameObject, 0);
    }
}
