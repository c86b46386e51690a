namespace QuataBex.Properties
{
    /// <summary>
    /// The plug-in's application settings. The plug-in declares no setting of its own here; its
    /// options are kept in AppSettings and XmlDialogSettings.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }
    }
}
