/*
 * Finds, creates and caches one instance of each class deriving directly from BaseSettingsControl
 * in loaded assemblies from the application folder, in Index order. At design time it returns a
 * new empty dictionary and caches nothing.
 */
namespace CommonLibrary.Classes
{
    using CommonLibrary.Components.Settings;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public static class SettingsControls
    {
        private static Dictionary<Type, BaseSettingsControl> settingControls;

        public static Dictionary<Type, BaseSettingsControl> GetSettingsControls()
        {
            bool isDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            if (isDesignMode) return new Dictionary<Type, BaseSettingsControl>();

            if (settingControls == null)
            {
                // The cache is assigned before discovery, so later calls return the same instances
                // even when discovery found none.
                settingControls = new Dictionary<Type, BaseSettingsControl>();
                List<BaseSettingsControl> list = new List<BaseSettingsControl>();
                try
                {
                    string applicationPath = Application.StartupPath.ToLower();
                    Type baseType = typeof(BaseSettingsControl);

                    // Only assemblies already loaded into the domain are searched.
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        try
                        {
                            // Both paths are lowercased and matched with Contains, so assemblies
                            // in subfolders of the startup path also qualify.
                            if (Path.GetDirectoryName(assembly.CodeBase).ToLower().Contains(applicationPath))
                            {
                                foreach (Type type2 in assembly.GetTypes())
                                {
                                    try
                                    {
                                        // Only direct subclasses qualify, so a class that derives
                                        // from another settings control is skipped. Failures are
                                        // ignored separately for each type, each assembly and the
                                        // whole scan.
                                        if (baseType.IsAssignableFrom(type2) && (type2.BaseType == baseType))
                                        {
                                            list.Add(Activator.CreateInstance(type2) as BaseSettingsControl);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                // Sorting before insertion fills the dictionary in Index order; e.g. Indexes 2, 0
                // and 1 are added as 0, 1, 2.
                list.Sort((BaseSettingsControl first, BaseSettingsControl next) => first.Index.CompareTo(next.Index));
                foreach (BaseSettingsControl control2 in list)
                {
                    // Keeps the first instance of each type.
                    if (!settingControls.ContainsKey(control2.GetType()))
                    {
                        settingControls.Add(control2.GetType(), control2);
                    }
                }
            }
            return settingControls;
        }
    }
}
