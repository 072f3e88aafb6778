using System.Drawing;

namespace CommonLibrary.Components.Settings
{
    /// <summary>
    /// A page of the settings window: its place in the menu (Index, Parent, GetLevel), its
    /// texts and icon, and Load/Save of its values.
    /// </summary>
    public interface IBaseSettingsControl
    {
        int Index { get; set; }
        string FormTitle { get; set; }
        string Title { get; set; }
        Image Ico { get; set; }
        BaseSettingsControl Parent { get; set; }
        int GetLevel();
        void Load();
        void Save();
    }
}
