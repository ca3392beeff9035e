using UnityEngine;

/// <summary>
/// Takes a hit's loss from the unit's health; at 0 the unit dies. Subclasses change the loss first.
/// </summary>
public class Character_Receive : MonoBehaviour
{
    protected Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    public virtual void Hit(float loss, GameObject attacker, float timeAttack = 0)
    {
        Hit(loss);
    }

    protected virtual void Hit(float loss)
    {
        character_Control.Hp = Mathf.Max(0, character_Control.Hp - loss);
        if (!character_Control.isLife())
        {
            character_Control.Die();
        }
    }

    public virtual void ResetParam()
    {
    }
}
