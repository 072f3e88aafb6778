/*
 * Gathers static language helpers: translation goes through one shared LanguageInstance, and the
 * rest map between two-letter ISO 639-1 codes, English culture names and flag images. Name lookups
 * ask CultureInfo and fall back to "Unknown" on any exception, the culture lookup returns null
 * when no English name matches, and the flag lookup falls back to Resources.Unknown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Translator;
using System.Globalization;
using CommonLibrary.Properties;
using CommonLibrary;

public class Language
{
    /// <summary>
    /// Created once with the class; Translate uses it and GetInstance hands out this same object.
    /// </summary>
    private static LanguageInstance languageInstance = new LanguageInstance();

    public static string Translate(string sDefaultValue, string key)
    {
        return languageInstance.Translate(sDefaultValue, key);
    }

    public static LanguageInstance GetInstance()
    {
        return languageInstance;
    }

    public static string GetCurrentLanguage() {
        // Reads the UI culture, whereas GetLanguageFromCulture defaults to the formatting culture;
        // the two can differ, e.g. an English interface with German regional settings.
        return GetLanguageName(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
    }

    public static string GetLanguageFromCulture(string twoLetterISOLanguageName = null)
    {
        // Only a null argument falls back to the current thread's CurrentCulture.
        return GetLanguageName(twoLetterISOLanguageName == null ? System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName : twoLetterISOLanguageName);
    }

    /// <summary>
    /// Get language name from two character ISO 639-1 language name
    /// </summary>
    /// <param name="twoLetterISOLanguageName">Two character ISO 639-1 language name</param>
    /// <returns>Language name</returns>
    public static string GetLanguageName(string twoLetterISOLanguageName)
    {
        string result = "Unknown";
        try
        {
            // For example "de" yields "German"; an unknown or null code makes GetCultureInfo
            // throw, and the catch leaves "Unknown".
            result = CultureInfo.GetCultureInfo(twoLetterISOLanguageName).EnglishName;
        }
        catch { }
        return result;
    }

    /// <summary>
    /// Get language native name from two character ISO 639-1 language name
    /// </summary>
    /// <param name="twoLetterISOLanguageName">Two character ISO 639-1 language name</param>
    /// <returns>Language native name</returns>
    public static string GetLanguageNativeName(string twoLetterISOLanguageName)
    {
        string result = "Unknown";
        try
        {
            result = CultureInfo.GetCultureInfo(twoLetterISOLanguageName).NativeName.ToFirstUpper();
        }
        catch { }
        return result;
    }

    /// <summary>
    /// Get culture from language name
    /// </summary>
    /// <param name="language">Language name</param>
    /// <returns>CultureInfo</returns>
    public static CultureInfo GetCultureFromName(string language)
    {
        CultureInfo result = null;
        // Walks every culture and compares English names through ToLower, so "german" matches the
        // culture named "German"; the first match wins, and language must not be null.
        foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures)){
            if (culture.EnglishName.ToLower() == language.ToLower())
            {
                result = culture;
                break;
            }
        }
        return result;
    }

    /// <summary>
    ///  Get Flag From Image Collection
    /// </summary>
    /// <param name="twolettersiso">Two character ISO 639-1 language name</param>
    /// <returns>Image flag</returns>
    public static Image GetFlag(string twolettersiso)
    {
        Image image = Resources.Unknown;
        if (!String.IsNullOrEmpty(twolettersiso))
        {
            // Lowercasing lets "DE" and "de" both select Germany; unlisted codes keep the Unknown
            // image.
            switch (twolettersiso.ToLower())
            {
                case "en":
                    image = Resources.United_Kingdom_Great_Britain_;
                    break;
                case "sl":
                    image = Resources.Slovenia;
                    break;
                case "es":
                    image = Resources.Spain;
                    break;
                case "ru":
                    image = Resources.Russian_Federation;
                    break;
                // Both "cz" and "cs" select the Czech flag.
                case "cz":
                case "cs":
                    image = Resources.Czech_Republic;
                    break;
                case "sk":
                    image = Resources.Slovakia;
                    break;
                case "de":
                    image = Resources.Germany;
                    break;
                case "lv":
                    image = Resources.Latvia;
                    break;
                case "pl":
                    image = Resources.Poland;
                    break;
            }
        }
        return image;
    }

}
