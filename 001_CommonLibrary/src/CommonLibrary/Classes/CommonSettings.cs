/*
 * Application-wide switches for close confirmation and for saving form layout, stored at the
 * program's registry root with no subkey. Setting either one raises OnChanged with a null sender
 * and null arguments.
 */
namespace CommonLibrary.Classes
{
    using CommonLibrary.BaseClasses;
    using System;
    using System.ComponentModel;

    public class CommonSettings : BaseSettings<CommonSettings>
    {
        public event EventHandler OnChanged;

        /// <summary>
        /// These initializers run before the base constructor's Load, which then replaces them with
        /// defaults or stored values.
        /// </summary>
        private bool formCloseConfirmation = true;
        private bool formSavePositionSize = true;
        public CommonSettings() : base(string.Empty)
        {

        }

        [DefaultValue(true)]
        public bool FormCloseConfirmation
        {
            get { return formCloseConfirmation; }
            set { formCloseConfirmation = value; if (OnChanged != null) OnChanged(null, null); }
        }

        [DefaultValue(true)]
        public bool FormSavePositionSize
        {
            get { return formSavePositionSize; }
            set { formSavePositionSize = value; if (OnChanged != null) OnChanged(null, null); }
        }

    }
}
