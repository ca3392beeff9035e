namespace hero
{
    /// <summary>
    /// The heroes, 0.. with no gaps; each name is its HeroDatabase asset's and its HeroData folder's.
    /// </summary>
    public enum TypeHero
    {
        Knight,
        Wizart,
        Fire,
    }
}
