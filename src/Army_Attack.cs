/*
 * The fight of a unit on the player's side. Every 0.2 s without a target it looks around
 * posCheckAttack (distanceCheckAttack) for the nearest opponent, preferring one that is not
 * fighting another unit; with one it calls AttackOpponent, waits until the unit has walked up to it
 * (moveToAttack), then waits timeAttack. Without one it walks back to its stand point.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class Army_Attack : Character_Attack
{
    [SerializeField] protected LayerMask layerOpponent;

    protected Army_Control army_Control;

    private bool allowAttack = true;

    protected virtual bool canAttack => allowAttack && army_Control.isLife() && !army_Control.Affected;
    protected virtual float timeAttack => army_Control.armyData.timeAttack;
    protected virtual Vector3 posCheckAttack => transform.position;
    protected float ranger => army_Control.armyData.ranger;
    protected bool moveToAttack { get; set; }

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// Off while the unit is ordered elsewhere: it drops its opponent and stops waiting for a walk.
    /// </summary>
    public void SetCanAttack(bool canAttack)
    {
        allowAttack = canAttack;
        if (canAttack) return;
        moveToAttack = true;
        ResetParam();
    }

    private void OnEnable()
    {
        moveToAttack = true;
        StartCoroutine(AttackControl());
    }

    private IEnumerator AttackControl()
    {
        WaitForSeconds waitUpdate = new WaitForSeconds(0.2f);
        while (true)
        {
            if (!hasOpponent || !AcceptMultiOpponent(opponent))
            {
                hasOpponent = false;
                opponent = null;
                if (canAttack) FindOpponent();
            }
            if (hasOpponent && canAttack)
            {
                AttackOpponent(opponent);
                yield return new WaitUntil(() => moveToAttack);
                yield return new WaitForSeconds(timeAttack);
            }
            else
            {
                if (canAttack && transform.position != army_Control.posStand) army_Control.MoveTo(army_Control.posStand, null);
                yield return waitUpdate;
            }
        }
    }

    private void FindOpponent()
    {
        var cols = Physics2D.OverlapCircleAll(posCheckAttack, army_Control.armyData.distanceCheckAttack, layerOpponent)
            .OrderBy(c => Vector3.Distance(c.transform.position, transform.position)).ToArray();
        var found = cols.FirstOrDefault(c => AcceptOpponent(c.gameObject)) ?? cols.FirstOrDefault(c => AcceptMultiOpponent(c.gameObject));
        if (found != null)
        {
            hasOpponent = true;
            opponent = found.gameObject;
        }
    }

    /// <summary>
    /// An opponent no other unit is fighting.
    /// </summary>
    private bool AcceptOpponent(GameObject opponent)
    {
        var iAtk = opponent.GetComponent<ICharacter_Attack>();
        return AcceptMultiOpponent(opponent) && (iAtk == null || iAtk.opponent == null || iAtk.opponent == gameObject);
    }

    /// <summary>
    /// Alive, on an opponent layer, within distanceCheckAttack plus half its body of
    /// posCheckAttack, and a kind this unit can hit.
    /// </summary>
    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        var iBody = opponent.GetComponent<ICharacter_Body>();
        return opponent.activeInHierarchy
            && opponent.CompareLayer(layerOpponent)
            && iBody.isLife()
            && Vector2.Distance(posCheckAttack, opponent.transform.position) <= army_Control.armyData.distanceCheckAttack + iBody.sizeBody / 2
            && isInListCanAttack(opponent);
    }

    protected virtual void AttackOpponent(GameObject opponent)
    {
    }
}
