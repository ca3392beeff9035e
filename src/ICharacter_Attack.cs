/*
 * The opponent a unit is fighting, and whether it can move.
 */
using UnityEngine;

public interface ICharacter_Attack
{
    GameObject opponent { get; }
    bool hasOpponent { get; }
    bool canMove { get; }
}
