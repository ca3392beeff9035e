using UnityEngine;

/// <summary>
/// A unit's stats. Clone gives a unit its own copy to change (levels, runes).
/// </summary>
public class CharacterData : ScriptableObject
{
    public float maxHp;
    public float damage;
    public float ranger;
    public float speedMove;
    public TypeCharacterMove typeMove;

    public CharacterData Clone()
    {
        return Instantiate(this);
    }
}
