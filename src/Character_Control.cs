/*
 * The root controller of a unit: its health, the hits, heals and status effects it receives, its
 * death and removal, and the Spine animation calls its parts make. The data, receive, die,
 * display, animation and attack parts are components on the same object.
 */
using System;
using System.Collections;
using Spine;
using UnityEngine;

public class Character_Control : MonoBehaviour
{
    [SerializeField] private Transform centerBody;
    [SerializeField] private float size = 0.5f;

    protected Character_Data character_Data;
    protected Character_Receive character_Receive;
    protected Character_Die character_Die;
    protected Character_Display character_Display;
    protected Character_Animation character_Animation;
    protected Character_Attack character_Attack;
    private Collider2D col;

    private float hp;
    /// <summary>
    /// Game times at which the status effects and the slow end.
    /// </summary>
    private float timeAffected;
    private float timeSlow;
    private float ratioSlow = 1;
    private Action<float> onChangeHp;
    private Action onDestroy;
    private Action onHit;
    private Action onDie;

    protected virtual void Awake()
    {
        character_Data = GetComponent<Character_Data>();
        character_Receive = GetComponent<Character_Receive>();
        character_Die = GetComponent<Character_Die>();
        character_Display = GetComponent<Character_Display>();
        character_Animation = GetComponent<Character_Animation>();
        character_Attack = GetComponent<Character_Attack>();
        col = GetComponent<Collider2D>();
    }

    /// <summary>
    /// Starts a life: clears the status effects and shows the unit. Health is refilled by the
    /// subclass, since the data may not exist before its own Init.
    /// </summary>
    public virtual void Init()
    {
        timeAffected = 0;
        timeSlow = 0;
        if (col) col.enabled = true;
        if (character_Receive) character_Receive.ResetParam();
        ActiveBlood(true);
    }

    public CharacterData characterData => character_Data.characterData;

    public virtual float MaxHp => characterData.maxHp;

    public float Hp
    {
        get => hp;
        set
        {
            hp = value;
            if (character_Display) character_Display.SetPercentBloodBar(hp / MaxHp);
            if (onChangeHp != null) onChangeHp(hp);
        }
    }

    public bool isLife() => hp > 0;

    public Transform center => centerBody ? centerBody : transform;

    public float sizeBody => size;

    public virtual bool canMove => isLife() && !Affected;

    /// <summary>
    /// Stunned, frozen, dizzy, roped or in pain.
    /// </summary>
    public bool Affected => timeAffected > Time.time;

    /// <summary>
    /// The share of its speed a slowed unit keeps.
    /// </summary>
    public float ratioSpeed => timeSlow > Time.time ? ratioSlow : 1;

    /// <summary>
    /// A hit on a dead unit is ignored; the receive part takes the loss and calls Die at 0.
    /// </summary>
    public virtual void Hit(float loss, GameObject attacker, float timeAttack = 0)
    {
        if (!isLife()) return;
        character_Receive.Hit(loss, attacker, timeAttack);
        if (onHit != null) onHit();
    }

    public void HitRange(float loss, float time, GameObject attacker) => Hit(loss, attacker, time);

    public void Heal(float hp)
    {
        if (isLife()) Hp = Mathf.Min(Hp + hp, MaxHp);
    }

    public bool isCanHeal() => isLife() && Hp < MaxHp;

    public void Slow(float timeSlow, float ratioSlow)
    {
        this.timeSlow = Time.time + timeSlow;
        this.ratioSlow = ratioSlow;
    }

    private void Affect(float time)
    {
        timeAffected = Mathf.Max(timeAffected, Time.time + time);
    }

    public void Dizzy(float timeDizzy) => Affect(timeDizzy);

    public void Pain(float timePain) => Affect(timePain);

    public void Stun(float timeStun) => Affect(timeStun);

    public void Freeze(float timeFreeze) => Affect(timeFreeze);

    public void Rope(float timeRope) => Affect(timeRope);

    /// <summary>
    /// Deals loss once a second for timeBurn seconds.
    /// </summary>
    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        StartCoroutine(BurnControl(loss, timeBurn, attacker));
    }

    private IEnumerator BurnControl(float loss, float timeBurn, GameObject attacker)
    {
        for (int i = 0; i < (int)timeBurn && isLife(); i++)
        {
            yield return new WaitForSeconds(1);
            Hit(loss, attacker);
        }
    }

    public void PopTextEff(int index)
    {
        GameObject eff = CallEffect.Call(index);
        eff.SetActive(true);
        eff.transform.position = center.position + new Vector3(0, 0.5f, -0.01f);
    }

    public void AddEventOnChangeHp(Action<float> action) => onChangeHp += action;

    public void AddActionOnDestroy(Action action) => onDestroy += action;

    public void AddEventOnHit(Action action) => onHit += action;

    public void AddEventOnDie(Action action) => onDie += action;

    /// <summary>
    /// Runs the death callbacks, then the die part (animation, removal).
    /// </summary>
    public virtual void Die()
    {
        if (col) col.enabled = false;
        if (character_Attack) character_Attack.ResetParam();
        if (onDie != null) onDie();
        character_Die.CallDie();
    }

    /// <summary>
    /// Removes the unit to its pool: the destroy callbacks run, every callback of this life is
    /// dropped, the object is hidden and no longer alive (a shot still flying at it misses).
    /// </summary>
    public virtual void DestroyCharacter()
    {
        if (onDestroy != null) onDestroy();
        hp = 0;
        onChangeHp = null;
        onDestroy = null;
        onHit = null;
        onDie = null;
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public GameObject opponent => character_Attack.opponent;

    public bool hasOpponent => character_Attack.hasOpponent;

    public bool isInListCanAttack(GameObject opponent) => character_Attack.isInListCanAttack(opponent);

    public void ActiveBlood(bool active)
    {
        if (character_Display) character_Display.ActiveBlood(active);
    }

    /// <summary>
    /// Faces the unit left or right toward the target.
    /// </summary>
    public void RotateFollow(Vector3 target)
    {
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(scale.x) * (target.x < transform.position.x ? -1 : 1);
        transform.localScale = scale;
    }

    public Color mainColor { set => character_Animation.mainColor = value; }

    #region Animation
    public void CallAnimation(string animationName, bool loop, float timeScale = 1, bool force = false) => character_Animation.CallAnimation(animationName, loop, timeScale, force);

    public void AddAnimation(string animationName, bool loop, float timeScale = 1) => character_Animation.AddAnimation(animationName, loop, timeScale);

    public void ForceAnimation(string animationName, bool loop, float timeScale = 1) => character_Animation.ForceAnimation(animationName, loop, timeScale);

    public void ClearAnimation() => character_Animation.ClearAnimation();

    public float GetDuration(string animationName) => character_Animation.GetDuration(animationName);

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent) => character_Animation.AddEvent(onEvent);

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onComplete) => character_Animation.AddEventComplete(onComplete);

    public void AddEventStart(Spine.AnimationState.TrackEntryDelegate onStart) => character_Animation.AddEventStart(onStart);
    #endregion
}
