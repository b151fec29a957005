namespace MAX5996.Properties
{
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// True skips the splash screen at start.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool SplashScreenDisabled
        {
            get { return (bool)this["SplashScreenDisabled"]; }
            set { this["SplashScreenDisabled"] = value; }
        }
    }
}
