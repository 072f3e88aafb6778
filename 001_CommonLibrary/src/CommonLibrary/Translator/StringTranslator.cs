namespace CommonLibrary
{
    /// <summary>
    /// Entry point of the Strings classes: forwards to Language, which holds the shared
    /// LanguageInstance.
    /// </summary>
    public static class StringTranslator
    {
        public static string Translate(string defaultText, string key)
        {
            return Language.Translate(defaultText, key);
        }
    }
}
