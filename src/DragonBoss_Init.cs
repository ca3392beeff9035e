/*
 * On Start, initializes every listed body part, which refills its health and starts its attack
 * loop.
 */
using Spine.Unity;
using UnityEngine;

public class DragonBoss_Init : MonoBehaviour
{
    [SerializeField] private DragonBossBodyPart_Control[] bodyParts;

    private void Start()
    {
        Init();
    }

    public void Init()
    {
        for (int i = 0; i < bodyParts.Length; i++)
        {
            bodyParts[i].Init();
        }
    }

}
