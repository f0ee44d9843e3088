/*
 * Maps one configuration element to a database connection entry with a name, connection string,
 * provider name and an encryption flag. Each property reads and writes the element's attribute by
 * the same name given in its ConfigurationProperty attribute, so the two strings must stay
 * identical. Callers use ConnectionStringPlainText to get a usable string.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// DB 연결 설정
    /// 설정파일 <connections><add name="" connectionString="" providerName="" encryption="" /></connections>
    /// </summary>
    public class Connection : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("connectionString", IsRequired = true)]
        public string ConnectionString
        {
            get { return (string)this["connectionString"]; }
            set { this["connectionString"] = value; }
        }

        [ConfigurationProperty("providerName", IsRequired = true)]
        public string ProviderName
        {
            get { return (string)this["providerName"]; }
            set { this["providerName"] = value; }
        }

        /// <summary>
        /// true이면 connectionString은 TripleDES로 암호화된 값입니다.
        /// </summary>
        [ConfigurationProperty("encryption", DefaultValue = false)]
        public bool Encryption
        {
            get { return (bool)this["encryption"]; }
            set { this["encryption"] = value; }
        }

        /// <summary>
        /// 복호화된 연결문자열
        /// </summary>
        public string ConnectionStringPlainText
        {
            // When the flag is false, including when the attribute is absent and its default of
            // false applies, the stored string comes back unchanged. Otherwise it is decrypted
            // again on every read.
            get { return this.Encryption ? IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(this.ConnectionString) : this.ConnectionString; }
        }
    }
}
