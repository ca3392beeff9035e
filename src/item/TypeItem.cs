namespace item
{
    /// <summary>
    /// The battle items, 0.. with no gaps; their names come with the shop issue.
    /// </summary>
    public enum TypeItem
    {
    }
}
