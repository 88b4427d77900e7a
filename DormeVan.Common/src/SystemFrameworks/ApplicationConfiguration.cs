using System.Collections.Specialized;

namespace DormeVan.SystemFrameworks
{
    /// <summary>
    /// Reads typed settings out of a configuration section's name/value pairs.
    /// </summary>
    public class ApplicationConfiguration
    {
        /// <summary>
        /// The setting's text, or the default when the key is missing.
        /// </summary>
        public static string ReadSetting(NameValueCollection settings, string key, string defaultValue)
        {
            string value = settings[key];
            return value == null ? defaultValue : value;
        }

        /// <summary>
        /// The setting as a number, or the default when the key is missing or does not parse.
        /// </summary>
        public static int ReadSetting(NameValueCollection settings, string key, int defaultValue)
        {
            int value;
            return int.TryParse(settings[key], out value) ? value : defaultValue;
        }

        /// <summary>
        /// The setting as true or false, or the default when the key is missing or does not parse.
        /// </summary>
        public static bool ReadSetting(NameValueCollection settings, string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(settings[key], out value) ? value : defaultValue;
        }
    }
}
