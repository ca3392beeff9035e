/*
 * Passes initialisation through to its RankEndLess component and keeps no state of its own.
 */
using UnityEngine;

public class BoardRank : MonoBehaviour
{
    [SerializeField]private RankEndLess rankEndLess;
    internal void Init()
    {
        rankEndLess.Init();
    }
}
