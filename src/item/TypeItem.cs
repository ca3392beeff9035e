namespace item
{
    /// <summary>
    /// The battle items, 0.. with no gaps; each has its ItemData asset "Items/Item" + name.
    /// </summary>
    public enum TypeItem
    {
        bomb,
        freeze,
        heal
    }
}
