/*
 * Healer behaviour that replaces a normal attack with a burst of area heals driven by Spine
 * events. AttackOpponent snapshots every opponent-layer collider in range and resets the pulse
 * counter; each attack event then heals every collider in that snapshot that is still accepted,
 * attaches a heal effect, and counts the pulse. WaitNextTurn holds the next turn until the count
 * reaches its limit, and once the limit is passed the healer drops its target and goes back to
 * idle.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public class EnemyHeal_Attack : Enemy_Attack {
    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateAttack;

    [SerializeField]
    [SpineAnimation("", "", true, false, null)]
    private string stateIdle;

    [SerializeField]
    [SpineEvent("", "", true, false)]
    protected string eventAttack;

    private Collider2D[] cols;

    /// <summary>
    /// countHeal counts attack events since the last AttackOpponent; maxCountHeal caps the burst.
    /// </summary>
    private int countHeal = 0;
    private int maxCountHeal = 4;

    /// <summary>
    /// The heal amount reuses the enemy's damage stat, so a healer with damage 20 restores 20 per
    /// pulse to each ally hit.
    /// </summary>
    private float heal {
        get {
            return enemy_Control.enemyData.damage;
        }
    }

    protected override void Start() {
        base.Start();
        enemy_Control.AddEvent(OnEvent);
    }

    /// <summary>
    /// The next turn cannot start until the fourth pulse has been counted, so a burst is never cut
    /// short by the base timer.
    /// </summary>
    protected override IEnumerator WaitNextTurn() {
        yield return new WaitWhile(() => countHeal < maxCountHeal);

        yield return base.WaitNextTurn();
    }

    protected override void AttackOpponent(GameObject opponent) {
        base.AttackOpponent(opponent);
        enemy_Control.RotateFollow(opponent.transform.position);
        enemy_Control.CallAnimation(stateAttack, true, 1f, true);
        // The colliders are captured once per burst, so allies that walk into range mid-burst are
        // not healed until the next AttackOpponent.
        cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
        countHeal = 0;
    }

    /// <summary>
    /// AcceptMultiOpponent is used instead of the single-target check, and targets that report they
    /// cannot be healed are rejected; this is re-checked per pulse, so allies that became
    /// unhealable are skipped.
    /// </summary>
    protected override bool AcceptOpponent(GameObject opponent) {
        ICharacter character = opponent.GetComponent<ICharacter>();

        return base.AcceptMultiOpponent(opponent) && character.isCanHeal();
    }

    protected virtual void OnEvent(TrackEntry trackEntry, Spine.Event e) {
        if (e.Data.Name == eventAttack) {
            for (int i = 0; i < cols.Length; i++) {
                if (AcceptOpponent(cols[i].gameObject)) {
                    GameObject opponent = cols[i].gameObject;
                    ICharacter character = opponent.GetComponent<ICharacter>();
                    character.Heal(heal);
                    GameObject eff = CallEffect.Call(10);
                    eff.SetActive(true);
                    eff.transform.position = character.center.position + new Vector3(0, 0, -0.01f);
                    // The effect is parented to the healed character so it follows it; if that
                    // character dies while still holding the effect, the callback detaches it so
                    // it is not lost with its parent.
                    eff.transform.SetParent(opponent.transform);
                    character.AddEventOnDie(() => {
                        if(eff.transform.parent == opponent.transform) {
                            eff.transform.SetParent(null);
                        }
                    });
                    AudioManager.PlaySoundStatic("Enemy_Heal");
                }
               
            }
            // With a limit of 4, events one to four raise the count to 4 and release WaitNextTurn;
            // the fifth event still heals, then sees 4 and ends the burst, so a full burst heals
            // five times.
            if(countHeal < maxCountHeal) {
                countHeal++;
            } else {
                hasOpponent = false;
                enemy_Control.AddAnimation(stateIdle, true);
            }
        }
    }
}
