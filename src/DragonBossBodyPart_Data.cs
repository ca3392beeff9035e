/*
 * Supplies the body part's stats from a data asset assigned in the inspector.
 */
using UnityEngine;

public class DragonBossBodyPart_Data : Character_Data
{
    [SerializeField] private CharacterData data;
    public override CharacterData characterData => data;
}
