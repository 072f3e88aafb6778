namespace CommonLibrary.Translator
{
    using CommonLibrary.BaseClasses;
    using System.ComponentModel;

    /// <summary>
    /// Two-letter code of the interface language. LanguageInstance reads it on every lookup.
    /// </summary>
    public class LanguageSettings : BaseSettings<LanguageSettings>
    {
        [DefaultValue("en")]
        public string InterfaceLanguage { get; set; }
    }
}
