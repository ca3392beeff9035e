using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's effect pool: Call gives an inactive copy of effect index; the caller places and
/// shows it.
/// </summary>
public class CallEffect : MonoBehaviour
{
    private static CallEffect Instance;
    [SerializeField] private GameObject[] effects;
    private List<GameObject>[] pools;

    private void Awake()
    {
        Instance = this;
        pools = new List<GameObject>[effects.Length];
        for (int i = 0; i < pools.Length; i++)
        {
            pools[i] = new List<GameObject>();
        }
    }

    public static GameObject Call(int index)
    {
        var eff = StaticFunc.PoolingObj(Instance.pools[index], Instance.effects[index]);
        eff.SetActive(false);
        return eff;
    }
}
