using UnityEngine;

/// <summary>
/// A battle item's data (Resources "Items/Item&lt;type&gt;", also found as "Item&lt;type&gt;"). The owned count is
/// StaticData's, so the shop, the win board and the profile read one value.
/// </summary>
public class ItemData : ScriptableObject
{
    public item.TypeItem typeItem;
    public Sprite icon;
    public Sprite iconInGame;
    public string itemName;
    public string describe;
    public int cost;

    public int ownItem
    {
        get { return StaticData.GetOwnItem(typeItem); }
        set { StaticData.SetOwnItem(typeItem, value); }
    }
}
