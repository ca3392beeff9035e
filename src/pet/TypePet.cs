namespace pet
{
    /// <summary>
    /// The pets, 0.. with no gaps; their names come with the pet issue.
    /// </summary>
    public enum TypePet
    {
    }
}
