/*
 * Persists the public properties of a settings class in a per-user registry key, reading them by
 * reflection with each property's DefaultValue as the fallback and writing them back on Save. The
 * constructor opens or creates the key under ProgrammInfo's registry path, optionally inside a
 * subkey, and loads at once, so a derived instance is already filled when its base constructor
 * returns. GetSettings keeps one lazily created instance per type argument.
 */
namespace CommonLibrary.BaseClasses
{
    using CommonLibrary.Classes;
    using Microsoft.Win32;
    using System;
    using System.Reflection;

    public class BaseSettings<T> where T : class

    {
        public RegistryKey registryKey;
        /// <summary>
        /// Static fields of a generic class are separate for each closed type, so every settings
        /// class T gets its own cached instance.
        /// </summary>
        private static T _settings;

        public static T GetSettings()
        {
            // T needs a public parameterless constructor, otherwise Activator.CreateInstance
            // throws.
            if (_settings == null) _settings = Activator.CreateInstance(typeof(T)) as T;
            return _settings;
        }

        public BaseSettings(string sSubKey = "")
        {
            string RegPath = ProgrammInfo.Instance.RegistryKey;
            Init(RegPath, sSubKey);
        }

        public void Init(string sRegPath, string sSubKey)
        {
            if (!string.IsNullOrEmpty(sSubKey)) sRegPath = sRegPath + @"\" + sSubKey;
            if (registryKey == null) 
            {
                try
                {
                    // If the key cannot be created, the exception is swallowed and registryKey
                    // stays null, so Load falls back to defaults and Save writes nothing.
                    registryKey = Registry.CurrentUser.CreateSubKey(sRegPath);
                }
                catch
                {

                }
            }
            // Load runs inside the base constructor, before the derived constructor body, so
            // values assigned there overwrite the loaded ones.
            this.Load();
        }
        private object GetValue(string Name, object defaultValue, Type type)
        {
            object result = null;
           
                if (registryKey == null)
                {
                    result = Convert.ChangeType(defaultValue, type);
                }
                else
                {
                    result = Convert.ChangeType(registryKey.GetValue(Name, defaultValue), type);
                }
            return result;
        }
        public void Load()
        {
            // Each public property starts from its current value, is overridden by its
            // DefaultValue attribute, then by the registry value of the same name, and is then
            // converted to the property type; e.g. FormWidth with nothing stored becomes 800.
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                object value = pi.GetValue(this, null);
                foreach (object attr in pi.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true))
                {
                    if (attr is System.ComponentModel.DefaultValueAttribute)
                    {
                        value = (attr as System.ComponentModel.DefaultValueAttribute).Value;
                    }
                }
                if (registryKey != null)
                {
                    value = registryKey.GetValue(pi.Name, value);
                }
                // Conversion is needed because the registry returns strings or ints; a bool saved
                // as the string "True" converts back to true here.
                pi.SetValue(this, GetValue(pi.Name, value, pi.PropertyType), null);
            }
        }

        public void Save()
        {
            if (registryKey != null)
            {
                foreach (PropertyInfo pi in GetType().GetProperties())
                {
                        // Each public property is stored under its own name; values that are
                        // neither int nor string are written as their ToString text, which Load
                        // converts back.
                        registryKey.SetValue(pi.Name, pi.GetValue(this, null));
                    
                }
            }
        }
    }
}
