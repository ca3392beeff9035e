using UnityEngine;

/// <summary>
/// A unit's current target. listCanAttack names the kinds of movers it can reach (a ground unit
/// cannot hit a flyer).
/// </summary>
public class Character_Attack : MonoBehaviour
{
    [SerializeField] private TypeCharacterMove[] listCanAttack = { TypeCharacterMove.walk, TypeCharacterMove.fly };

    public bool hasOpponent { get; set; }
    public GameObject opponent { get; set; }

    /// <summary>
    /// Objects that are not units (tower plots) are always in the list.
    /// </summary>
    public bool isInListCanAttack(GameObject opponent)
    {
        var data = opponent.GetComponent<ICharacter_Data>();
        return data == null || System.Array.IndexOf(listCanAttack, data.characterData.typeMove) >= 0;
    }

    public virtual void ResetParam()
    {
        hasOpponent = false;
        opponent = null;
    }
}
