/*
 * An enemy's stats come from the EnemyData in its serialized field.
 */
using UnityEngine;

public class Enemy_Data : Character_Data
{
    [SerializeField] private EnemyData data;
    public override CharacterData characterData => data;
}
