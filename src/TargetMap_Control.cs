using UnityEngine;

/// <summary>
/// A flag on the world map; its button selects the map through Menu_BoardManager.SelectMap.
/// </summary>
public class TargetMap_Control : MonoBehaviour
{
    public int MapIndex;

    /// <summary>
    /// A map can be played once the player has reached it.
    /// </summary>
    public virtual bool open { get { return MapIndex <= StaticData.mapCurrent; } }
}
