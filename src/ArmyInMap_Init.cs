using UnityEngine;

/// <summary>
/// Places a unit summoned on the map at its point, then starts its life idle.
/// </summary>
public class ArmyInMap_Init : CharacterInMap_Init
{
    public virtual void Init(Vector3 pos)
    {
        transform.position = pos;
        Init();
    }
}
