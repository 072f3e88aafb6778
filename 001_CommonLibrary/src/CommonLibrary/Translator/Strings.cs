namespace CommonLibrary.Translator
{
    /// <summary>
    /// The same texts as CommonLibrary.Strings, for files that import CommonLibrary.Translator.
    /// </summary>
    public class Strings : CommonLibrary.Strings
    {
    }
}
