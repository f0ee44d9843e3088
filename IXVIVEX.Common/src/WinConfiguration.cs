using System.Configuration;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 실행파일의 설정파일(app.config)에서 읽은 IXVIVEX 설정
    /// </summary>
    public static class WinConfiguration
    {
        private static Configuration.Settings settings;
        private static System.Configuration.Configuration file;

        /// <summary>
        /// The program's config file, the one the AppDomain names (see Settings).
        /// </summary>
        internal static System.Configuration.Configuration File
        {
            get
            {
                if (file == null)
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
                    file = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                }
                return file;
            }
        }

        /// <summary>
        /// 설정 섹션, 없으면 null
        /// The file is the one the AppDomain names: under Mono, once System.Web's HttpRuntime is
        /// loaded, ConfigurationManager.GetSection no longer reads it in a non-default AppDomain.
        /// </summary>
        public static Configuration.Settings Settings
        {
            get
            {
                if (settings == null)
                {
                    settings = File.GetSection(Configuration.Settings.SectionName) as Configuration.Settings;
                }
                return settings;
            }
        }

        /// <summary>
        /// 기본 DB 연결(첫번째 connection)
        /// </summary>
        public static Configuration.Connection GetDefaultConnection()
        {
            if (Settings == null)
                throw new System.ArgumentException(IXVIVEX.International.LanguageManager.GetString("DB_connection_string_has_not_been_configured_in_web_config"));
            return Settings.GetDefaultConnection();
        }
    }
}
