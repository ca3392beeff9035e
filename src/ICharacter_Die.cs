/*
 * Calls for a unit's death: a handler to run, and burning.
 */
using System;
using UnityEngine;

public interface ICharacter_Die
{
    void AddEventOnDie(Action action);
    void Burn(float loss, float timeBurn, GameObject attacker);
}
