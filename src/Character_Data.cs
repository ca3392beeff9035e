using UnityEngine;

/// <summary>
/// Where a unit's stats come from; each kind of unit says which asset (or copy) it uses.
/// </summary>
public abstract class Character_Data : MonoBehaviour
{
    public abstract CharacterData characterData { get; }
}
