namespace rune
{
    /// <summary>
    /// 0.. with no gaps and attack first: SettingsRune walks the types in this order.
    /// </summary>
    public enum RuneType
    {
        attack,
        skill,
        defense
    }
}
