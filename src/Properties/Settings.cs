using System.Configuration;

namespace Report.Properties
{
    /// <summary>
    /// User settings, kept between starts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The folder shown in the file view; reports are exported there.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string m_currentReportFolder
        {
            get { return (string)this["m_currentReportFolder"]; }
            set { this["m_currentReportFolder"] = value; }
        }
    }
}
