/*
 * Calls other objects make on a unit: healing, hits carrying an attacker and a timing, timed
 * states such as slow, stun, freeze and rope, and a text effect by index.
 */
using System;
using UnityEngine;

public interface ICharacter_Receive
{
    void Heal(float hp);
    bool isCanHeal();
    void Hit(float loss, GameObject attacker, float timeAttack);
    void HitRange(float loss, float time, GameObject attacker);
    void AddEventOnHit(Action onHit);
    void Slow(float timeSlow, float ratioSlow);
    void Dizzy(float timeDizzy);
    void Pain(float timePain);
    void Stun(float timeStun);
    void Freeze(float timeFreeze);
    void Rope(float timeRope);
    void PopTextEff(int index);
}
