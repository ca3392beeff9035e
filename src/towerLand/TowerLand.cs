using UnityEngine;

namespace towerLand
{
    public class TowerLand : MonoBehaviour
    {
    }
}
