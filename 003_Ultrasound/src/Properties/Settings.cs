/*
 * Holds one user-scoped float setting, freezeTimer, which defaults to 0 and is read and written
 * through the shared Default instance.
 */
namespace Ultrasound.Properties
{
    /// <summary>
    /// The user settings kept between runs: the freeze timer in seconds (0 = not set yet).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that access from several threads is
        /// serialized, and every caller reaches it through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float freezeTimer
        {
            get
            {
                return ((float)(this["freezeTimer"]));
            }
            set
            {
                this["freezeTimer"] = value;
            }
        }
    }
}
