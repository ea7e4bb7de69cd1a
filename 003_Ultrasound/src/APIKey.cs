/*
 * Reads the stored API key from the user settings XML, records a matching folder name under
 * APIKEY_FOLDER_NAME in the same file as a side effect, and returns the key.
 */
using Ultrasound.Tools;

namespace Ultrasound
{
    public static class APIKey
    {
        private static string Key = "";

        public static string GetAPIKey()
        {
            Key = SharedPreferences.prefs.ReadXML("APIKEY", "", SharedPreferences.prefs.GetUserSetXmlPath());

            // The comparisons are exact and case-sensitive: four known key values each map to
            // their own folder name, and any other value falls through to the last branch and
            // writes the default folder name.
            if (Key == "ZENMERIO")
            {
                SharedPreferences.prefs.WriteXML("APIKEY_FOLDER_NAME", "ZENMERIO", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else if (Key == "ALF")
            {
                SharedPreferences.prefs.WriteXML("APIKEY_FOLDER_NAME", "Zentatro", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else if(Key == "QUAVIZA")
            {
                SharedPreferences.prefs.WriteXML("APIKEY_FOLDER_NAME", "Quaviza", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else if (Key == "Zenbevia")
            {
                SharedPreferences.prefs.WriteXML("APIKEY_FOLDER_NAME", "Zenbevia", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                SharedPreferences.prefs.WriteXML("APIKEY_FOLDER_NAME", "PELRAVIO", SharedPreferences.prefs.GetUserSetXmlPath());
            }

            return Key;
        }
    }
}
