/*
 * A unit's body and hit points, with hooks for hit-point changes and for its destruction.
 */
using System;
using UnityEngine;

public interface ICharacter_Healthy
{
    Transform center { get; }
    float sizeBody { get; }
    float MaxHp { get; }
    float Hp { get; }
    bool isLife();
    void AddEventOnChangeHp(Action<float> action);
    void AddActionOnDestroy(Action action);
    void DestroyCharacter();
}
