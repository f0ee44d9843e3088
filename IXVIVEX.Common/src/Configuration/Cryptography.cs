/*
 * One configuration element with two required attributes: type, read as a CryptographyType (DES or
 * TripleDES), and a string value. Loading fails when either attribute is absent.
 */
namespace IXVIVEX.Common.Configuration
{
    using System;
    using System.Configuration;

    /// <summary>
    /// 암호화 설정
    /// </summary>
    public class Cryptography : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public CryptographyType Type
        {
            get { return (CryptographyType)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
