using UnityEngine;

/// <summary>
/// One stage of the world map, loaded as Resources "Map" + its number.
/// </summary>
public class MapDatabase : ScriptableObject
{
    public Sprite mapPreview;
    public string nameMap;
    public string description;
}
