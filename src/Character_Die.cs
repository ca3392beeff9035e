using UnityEngine;

/// <summary>
/// A unit's death: the base hides the blood bar; subclasses play the death and remove the unit.
/// </summary>
public class Character_Die : MonoBehaviour
{
    protected Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    protected virtual void Start()
    {
    }

    public virtual void CallDie()
    {
        character_Control.ActiveBlood(false);
    }
}
