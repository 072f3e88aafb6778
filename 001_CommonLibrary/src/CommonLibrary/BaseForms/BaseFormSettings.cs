/*
 * Registry-backed window layout for one form, stored in a subkey named after the form. The
 * defaults give an 800 by 600 window, and the -1 coordinates make BaseForm centre it.
 */
namespace CommonLibrary.BaseForms
{
    using CommonLibrary.BaseClasses;
    using System.ComponentModel;

    public class BaseFormSettings : BaseSettings<BaseFormSettings>
    {
        public BaseFormSettings(string sThisName) : base(sThisName) { }

        [DefaultValue(800)]
        public int FormWidth { get; set; }

        [DefaultValue(600)]
        public int FormHeight { get; set; }

        [DefaultValue(800)]
        public int FormMinWidth { get; set; }

        [DefaultValue(600)]
        public int FormMinHeight { get; set; }

        [DefaultValue(-1)]
        public int FormX { get; set; }

        [DefaultValue(-1)]
        public int FormY { get; set; }

        [DefaultValue(0)]
        public int FormState { get; set; }
    }
}
