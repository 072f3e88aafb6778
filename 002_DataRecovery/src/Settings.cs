/*
 * Persisted program options. BaseSettings<Settings> supplies the shared instance through
 * GetSettings, together with Load and Save; this type only declares the values and their
 * DefaultValue attributes. FSS stays zero until Program stores the first-start ticks.
 * FullScanSectors set to true selects the per-sector deep scan in ucFullsScanSettings.
 */
using CommonLibrary.BaseClasses;
using CommonLibrary.ErrorHandling;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DataRecovery
{
    public class Settings : BaseSettings<Settings>
    {
        /// <summary>
        /// Пресет
        /// </summary>
        [DefaultValue(0)]
        public int SelectedPreset { get; set; }

        [DefaultValue(true)]
        public bool FirstStart { get; set; }

        [DefaultValue(0)]
        public long FSS { get; set; }

        [DefaultValue(true)]
        public bool IsShowSplash { get; set; }

        [DefaultValue(2)]
        public int Hexviewer_BytesPerLineFactor { get; set; }

        [DefaultValue(true)]
        public bool Hexviewer_LineNumericIsHex { get; set; }

        [DefaultValue(0)]
        public int Hexviewer_CodePage { get; set; }

        [DefaultValue(false)]
        public bool Preview_Disable { get; set; }

        [DefaultValue(true)]
        public bool ShowExistingFiles { get; set; }

        [DefaultValue(false)]
        public bool ShowZeroSizeFiles { get; set; }

        [DefaultValue(false)]
        public bool FullScanSectors { get; set; }

        public Settings()
            : base("")
        { }
    }
}
