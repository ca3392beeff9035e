using UnityEngine;

/// <summary>
/// A battle item's data (Resources "Items/...").
/// </summary>
public class ItemData : ScriptableObject
{
    public item.TypeItem typeItem;
    public Sprite iconInGame;
    public Sprite icon;
}
