namespace CommonLibrary.Translator
{
    using CommonLibrary.BaseClasses;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Translations live in the Languages folder beside the executable, one file per language
    /// named after its two-letter code (de.txt), one KEY=text line each. Lines starting with '#'
    /// and lines without '=' are skipped; "\n" in a text stands for a line break. English is the
    /// text in the code, so it needs no file and a missing file or key gives the default text.
    /// </summary>
    public class LanguageInstance
    {
        public const string DefaultLanguage = "en";
        private const string folderName = "Languages";
        private const string fileExtension = ".txt";

        private readonly Dictionary<string, Dictionary<string, string>> translations =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Nothing is read here: Language builds this instance in its static initialiser, before
        /// settings or Strings may be touched.
        /// </summary>
        public LanguageInstance()
        {
        }

        private static string GetFolder()
        {
            return Path.Combine(Application.StartupPath, folderName);
        }

        public string Translate(string defaultText, string key)
        {
            string result = defaultText;
            try
            {
                string language = BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage;
                if (!string.IsNullOrEmpty(language) && !string.IsNullOrEmpty(key))
                {
                    string text;
                    if (GetTranslation(language).TryGetValue(key, out text))
                    {
                        result = text;
                    }
                }
            }
            catch
            {
                // A broken file or settings store leaves the English text.
            }
            return result;
        }

        /// <summary>
        /// English plus every language that has a file, as lower-case two-letter codes.
        /// </summary>
        public List<string> GetLanguages()
        {
            List<string> result = new List<string>();
            result.Add(DefaultLanguage);
            try
            {
                string folder = GetFolder();
                if (Directory.Exists(folder))
                {
                    foreach (string file in Directory.GetFiles(folder, "*" + fileExtension))
                    {
                        string code = Path.GetFileNameWithoutExtension(file).ToLower();
                        if (code.Length == 2 && !result.Contains(code))
                        {
                            result.Add(code);
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Each file is read once, on its first lookup; a missing file gives an empty table.
        /// </summary>
        private Dictionary<string, string> GetTranslation(string language)
        {
            lock (translations)
            {
                Dictionary<string, string> table;
                if (!translations.TryGetValue(language, out table))
                {
                    table = new Dictionary<string, string>(StringComparer.Ordinal);
                    string file = Path.Combine(GetFolder(), language.ToLower() + fileExtension);
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                        {
                            int index = line.IndexOf('=');
                            if (index <= 0 || line.StartsWith("#")) continue;
                            table[line.Substring(0, index).Trim()] = line.Substring(index + 1).Replace("\\n", "\n");
                        }
                    }
                    translations[language] = table;
                }
                return table;
            }
        }
    }
}
