/*
 * Exposes the ICharacter interface for an object by forwarding every property and method to the
 * Character_Control on the same GameObject, so other systems can hold this component without
 * reaching the controller. Nothing is stored here, and each call reads or acts on the controller's
 * live state. The controller is looked up in Awake, so a call made before Awake has run, or on an
 * object without a Character_Control, has nothing to forward to.
 */
using UnityEngine;

public class Character_Sub : MonoBehaviour, ICharacter
{
    /// <summary>
    /// Resolved once in Awake; a subclass that overrides Awake must call base.Awake, or every
    /// forwarded member loses its target.
    /// </summary>
    private Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    /// <summary>
    /// Init only forwards the call; any reset of health or other state happens inside the
    /// controller.
    /// </summary>
    public void Init()
    {
        character_Control.Init();
    }

    #region ICharacter_Data
    public CharacterData characterData => character_Control.characterData;
    #endregion

    #region ICharacter_Healthy
    public Transform center => character_Control.center;

    public float sizeBody => character_Control.sizeBody;

    public float MaxHp => character_Control.MaxHp;

    public float Hp => character_Control.Hp;

    public bool isLife() => character_Control.isLife();

    public void AddEventOnChangeHp(System.Action<float> action) => character_Control.AddEventOnChangeHp(action);

    public void AddActionOnDestroy(System.Action action) => character_Control.AddActionOnDestroy(action);

    public void DestroyCharacter() => character_Control.DestroyCharacter();
    #endregion

    #region ICharacter_Receive
    public void Heal(float hp) => character_Control.Heal(hp);

    public bool isCanHeal() => character_Control.isCanHeal();

    /// <summary>
    /// Hit takes the attacker before the time, while HitRange takes the time before the attacker,
    /// so keep the argument order in mind when switching between them.
    /// </summary>
    public void Hit(float loss, GameObject attacker, float timeAttack) => character_Control.Hit(loss, attacker, timeAttack);
    
    public void HitRange(float loss, float time, GameObject attacker) => character_Control.HitRange(loss, time, attacker);

    public void AddEventOnHit(System.Action onHit) => character_Control.AddEventOnHit(onHit);

    public void Slow(float timeSlow, float ratioSlow) => character_Control.Slow(timeSlow, ratioSlow);


    public void Dizzy(float timeDizzy) => character_Control.Dizzy(timeDizzy);

    public void Pain(float timePain) => character_Control.Pain(timePain);

    public void Stun(float timeStun) => character_Control.Stun(timeStun);

    public void Freeze(float timeFreeze) => character_Control.Freeze(timeFreeze);

    public void Rope(float timeRope) => character_Control.Rope(timeRope);

    public void PopTextEff(int index) => character_Control.PopTextEff(index);
    #endregion

    #region ICharacter_Body
    public bool Affected => character_Control.Affected;
    #endregion


    #region ICharacter_Die
    public void AddEventOnDie(System.Action action) => character_Control.AddEventOnDie(action);
    public void Burn(float loss, float timeBurn, GameObject attacker) => character_Control.Burn( loss,  timeBurn, attacker);
    #endregion

    #region ICharacter_Attack
    public GameObject opponent => character_Control.opponent;
    public bool hasOpponent => character_Control.hasOpponent;
    public bool canMove => character_Control.canMove;
    #endregion
}
