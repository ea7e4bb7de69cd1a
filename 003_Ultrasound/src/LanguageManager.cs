using System.Globalization;
using System.Threading;
using Ultrasound.Tools;

namespace Ultrasound
{
    /// <summary>
    /// The user interface languages and the switch between them. The chosen code is kept in
    /// appConfig.xml under SETTINGS_LANGUAGE; InitializeLanguage applies it to the UI culture, so
    /// Properties.Resources (and every form built afterwards) load the strings of that language.
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// Flat list of pairs: an even index holds the display name, the next odd index its code.
        /// </summary>
        public static string[] languageOption = new string[]
        {
            "English", "en-US",
            "繁體中文", "zh-TW",
            "简体中文", "zh-CN",
            "日本語", "ja-JP",
            "Español", "es-ES",
            "Português", "pt-PT",
            "Français", "fr-FR",
            "Deutsch", "de-DE",
        };

        public static string selectedLanguage = "en-US";

        /// <summary>
        /// The display name of a code; an unknown code gives the first (default) language's name.
        /// </summary>
        public static string GetLanguageName(string code)
        {
            for (int i = 1; i < languageOption.Length; i += 2)
            {
                if (languageOption[i] == code)
                {
                    return languageOption[i - 1];
                }
            }
            return languageOption[0];
        }

        /// <summary>
        /// Reads SETTINGS_LANGUAGE (an unknown or missing code falls back to the first language)
        /// and makes it the UI culture of this thread, of threads started later and of the
        /// resource lookups.
        /// </summary>
        public static void InitializeLanguage()
        {
            string code = SharedPreferences.prefs.ReadXML("SETTINGS_LANGUAGE", languageOption[1], SharedPreferences.prefs.GetUserSetXmlPath());
            selectedLanguage = languageOption[1];
            for (int i = 1; i < languageOption.Length; i += 2)
            {
                if (languageOption[i] == code)
                {
                    selectedLanguage = code;
                }
            }

            CultureInfo culture = new CultureInfo(selectedLanguage);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Properties.Resources.Culture = culture;
        }
    }
}
