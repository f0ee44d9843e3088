using System.Web.Configuration;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 사이트의 web.config에서 읽은 IXVIVEX 설정
    /// </summary>
    public static class WebConfiguration
    {
        /// <summary>
        /// 설정 섹션, 없으면 null
        /// </summary>
        public static Configuration.Settings Settings
        {
            get { return WebConfigurationManager.GetSection(Configuration.Settings.SectionName) as Configuration.Settings; }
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
