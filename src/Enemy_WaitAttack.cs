using UnityEngine;

/// <summary>
/// An enemy stops walking while it fights.
/// </summary>
public class Enemy_WaitAttack : MonoBehaviour
{
    private Enemy_Control enemy_Control;

    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    public virtual bool isWaiting => enemy_Control.isAttacking;
}
