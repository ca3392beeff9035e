namespace hero
{
    /// <summary>
    /// The heroes, 0.. with no gaps; their names come with the hero issues.
    /// </summary>
    public enum TypeHero
    {
    }
}
