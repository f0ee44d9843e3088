/*
 * Configuration element with two required string attributes: the upload directory and the allowed
 * file types. Both are returned as raw strings, with no parsing or checks here beyond their
 * presence.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    public class FileUpload : ConfigurationElement
    {
        [ConfigurationProperty("uploadDirectory", IsRequired = true)]
        public string UploadDirectory
        {
            get { return (string)this["uploadDirectory"]; }
            set { this["uploadDirectory"] = value; }
        }

        [ConfigurationProperty("allowedFileTypes", IsRequired = true)]
        public string AllowedFileTypes
        {
            get { return (string)this["allowedFileTypes"]; }
            set { this["allowedFileTypes"] = value; }
        }
    }
}
