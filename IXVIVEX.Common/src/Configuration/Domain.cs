/*
 * Maps one configuration entry to an element whose only attribute, name, is required and is the
 * element's key.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// 도메인 설정
    /// 설정파일 <domains><add name="" /></domains>
    /// </summary>
    public class Domain : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }
}
