namespace pet
{
    /// <summary>
    /// The pets, 0.. with no gaps; each name is its PetDatabase asset's.
    /// </summary>
    public enum TypePet
    {
        Dog,
        Dragon,
        Machine,
    }
}
