namespace CommonLibrary.Classes
{
    using CommonLibrary.BaseClasses;
    using System.ComponentModel;

    /// <summary>
    /// Holds the last licence key that passed the signature check. The key is checked again on
    /// every start, so a value typed here by hand registers nothing unless it is signed.
    /// </summary>
    public class LicenseSettings : BaseSettings<LicenseSettings>
    {
        public LicenseSettings() : base("License")
        {
        }

        [DefaultValue("")]
        public string Key { get; set; }
    }
}
