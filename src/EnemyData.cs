using UnityEngine;

/// <summary>
/// index is the enemy's prefab in GamePlay_Control's list; costDie the gold its death pays.
/// </summary>
public class EnemyData : CharacterData
{
    public int index;
    public int costDie;
    public float timeAttack;
    public Sprite icon;
}
