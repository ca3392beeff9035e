namespace language
{
    /// <summary>
    /// Saved as its int under "Language"; 1 is the default, Vietnamese the fallback text.
    /// </summary>
    public enum Language
    {
        Vietnamese,
        English
    }
}
