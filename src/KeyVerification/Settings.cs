namespace KeyVerification
{
    // Application settings of the library: the key server that LicenseReader asks for parameter keys.
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        internal static Settings GetDefault()
        {
            return defaultInstance;
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://licensing-sdk.example")]
        public string BackupKeysUrl
        {
            get { return (string)this["BackupKeysUrl"]; }
        }
    }
}
