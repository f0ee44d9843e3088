/*
 * Exposes the ixvivex configuration section as typed properties, each returning the element stored
 * under the same key as its ConfigurationProperty attribute, and picks a default connection from
 * the configured list. The element names are matched against the configuration file, so a renamed
 * attribute key stops that element from loading.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// 설정파일의 IXVIVEX 섹션 (README.md의 예제 참고)
    /// </summary>
    public class Settings : ConfigurationSection
    {
        /// <summary>
        /// 섹션 이름
        /// </summary>
        public const string SectionName = "ixvivex";

        [ConfigurationProperty("connections")]
        public ConnectionsCollection Connections
        {
            get { return (ConnectionsCollection)this["connections"]; }
        }

        [ConfigurationProperty("cryptography")]
        public CryptographyCollection Cryptography
        {
            get { return (CryptographyCollection)this["cryptography"]; }
        }

        [ConfigurationProperty("fileUpload")]
        public FileUpload FileUpload
        {
            get { return (FileUpload)this["fileUpload"]; }
        }

        [ConfigurationProperty("domains")]
        public DomainsCollection Domains
        {
            get { return (DomainsCollection)this["domains"]; }
        }

        /// <summary>
        /// 기본 연결: 첫번째 connection
        /// </summary>
        internal Connection GetDefaultConnection()
        {
            // An empty connections element throws instead of returning null, with the message
            // looked up through LanguageManager for the current UI culture.
            if (this.Connections.Count == 0)
                throw new System.ArgumentException(IXVIVEX.International.LanguageManager.GetString("DB_connection_string_has_not_been_configured_in_web_config"));
            return this.Connections[0];
        }
    }
}
