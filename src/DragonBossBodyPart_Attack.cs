/*
 * Runs each body part's own targeting loop. Every 0.5 s, while the part may attack, it picks the
 * nearest acceptable opponent, preferring ones that are not already fighting someone else. It then
 * asks the boss to play this part's attack animation and waits out a cooldown. The hit itself
 * comes later through AttackOpponent, which the boss calls from the animation event; both attack
 * hooks are empty here and are meant for subclasses. While this part holds hasOpponent, the boss's
 * other parts cannot attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class DragonBossBodyPart_Attack : Character_Attack
{
    [SerializeField] protected DragonBoss_Control dragonBoss_Control;
    [SerializeField] protected LayerMask layerOpponent;
    [SerializeField, SpineAnimation] public string stateAttack;

    protected DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private void Awake()
    {
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }
    public void Init()
    {
        // Each call starts another independent loop.
        StartCoroutine(AttackControl());
    }

    bool canAttack
    {
        get
        {
            return dragonBossBodyPart_Control.Active && dragonBossBodyPart_Control.isLife() && !dragonBoss_Control.IsAttacking(this);
        }
    }

    protected Vector3 posCheckAttack { get => transform.position; }
    protected float ranger { get => dragonBossBodyPart_Control.characterData.ranger; }
    protected float damage { get => dragonBossBodyPart_Control.characterData.damage; }

    /// <summary>
    /// The part's data asset must be a BossDragonData for this value to be read.
    /// </summary>
    float timeAttack { get => (dragonBossBodyPart_Control.characterData as BossDragonData).timeAttack; }

    /// <summary>
    /// Example with timeAttack 5: once the other parts are idle, 2 s pass and hasOpponent is
    /// cleared, which lets another part attack. Then 3 s more pass before this part looks for a
    /// target again.
    /// </summary>
    IEnumerator WaitNextTurn()
    {
        yield return new WaitUntil(() => canAttack);
        yield return new WaitForSeconds(2f);
        hasOpponent = false;
        yield return new WaitForSeconds(timeAttack - 2f);
    }

    private IEnumerator AttackControl()
    {
        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1);

        while (true)
        {
            if (canAttack)
            {
                if (!hasOpponent || !AcceptOpponent(opponent))
                {
                    // Searches 2 units beyond the attack range. The sort puts the nearest
                    // colliders first, and AcceptMultiOpponent still applies the real range plus
                    // half the target's body size.
                    var colliders = Physics2D.OverlapCircleAll(posCheckAttack, ranger + 2f, layerOpponent);

                    List<Collider2D> colliderSorts = new List<Collider2D>(colliders);
                    colliderSorts.Sort((x, y) =>
                        Vector3.Distance(x.transform.position, posCheckAttack).CompareTo(
                            Vector3.Distance(y.transform.position, posCheckAttack))
                    );
                    colliders = colliderSorts.ToArray();


                    for (int i = 0; i < colliders.Length; i++)
                    {
                        if (AcceptOpponent(colliders[i].gameObject))
                        {
                            hasOpponent = true;
                            opponent = colliders[i].gameObject;
                            break;
                        }
                    }

                    // This is the fallback when every candidate is busy with another attacker: any
                    // target that is alive and in range will do.
                    if (!hasOpponent)
                    {
                        for (int i = 0; i < colliders.Length; i++)
                        {
                            if (AcceptMultiOpponent(colliders[i].gameObject))
                            {
                                hasOpponent = true;
                                opponent = colliders[i].gameObject;
                                break;
                            }
                        }
                    }
                }
            }

            if (hasOpponent && canAttack)
            {
                if (AcceptMultiOpponent(opponent))
                {
                    CallAttackOpponent();
                    yield return StartCoroutine(WaitNextTurn());
                } 
                else
                {
                    // The target has left range, died or stopped qualifying. It is cleared, and
                    // the loop searches again at once without waiting.
                    opponent = null;
                    hasOpponent = false;
                }
            }
            else
            {
                yield return waitDelayUpdate;
            }
        }
    }


    bool AcceptOpponent(GameObject opponent)
    {
        var iAtk = opponent.GetComponent<ICharacter_Attack>();
        // A target qualifies here only if it has no attack component, has no opponent, or is
        // already fighting this part.
        return AcceptMultiOpponent(opponent) && (iAtk == null || iAtk.opponent == null || iAtk.opponent == gameObject);

    }

    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        var iLand = opponent.GetComponent<ITowerLand>();
        // A tower plot is accepted whenever it holds a tower, and the method returns before the
        // layer, health and range checks run.
        if (iLand != null)
        {
            return iLand.listTower.Count > 0;
        }

        var iHp = opponent.GetComponent<ICharacter_Healthy>();
        var body = opponent.GetComponent<ICharacter_Body>();

        return canAttack
        && opponent != gameObject
        && Extension.CompareLayer(opponent, layerOpponent)
        && iHp.isLife()
        && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger + body.sizeBody / 2
        && isInListCanAttack(opponent);
    }

    protected virtual void CallAttackOpponent()
    {
    }

    public virtual void AttackOpponent()
    {
    }
}
