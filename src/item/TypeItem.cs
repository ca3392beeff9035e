namespace item
{
    /// <summary>
    /// The consumable items; each has its ItemData asset "Item" + name.
    /// </summary>
    public enum TypeItem
    {
        bomb,
        freeze,
        heal
    }
}
