namespace iExporter.Properties
{
    /// <summary>
    /// The user's settings, kept between runs: the folder that tracks are exported to.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string iExporterDirectory
        {
            get { return ((string)(this["iExporterDirectory"])); }
            set { this["iExporterDirectory"] = value; }
        }
    }
}
