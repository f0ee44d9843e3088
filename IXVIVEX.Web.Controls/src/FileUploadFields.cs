/*
 * Holds the names of the data fields that a file upload binds for the file key, name, size,
 * logical path and physical path. These are edited as one expandable designer property through
 * FileUploadFieldsConverter. Each property starts as its own name, taken from its DefaultValue
 * attribute during construction.
 */
using System.ComponentModel;

namespace IXVIVEX.Web.Controls
{
    [TypeConverter(typeof(FileUploadFieldsConverter))]
    public class FileUploadFields
    {
        /// <summary>
        /// NotifyParentProperty and Repaint make an edit of this sub-property mark the owning
        /// property as changed and redraw the grid; each field repeats the same attributes.
        /// </summary>
        [DefaultValue(typeof(string), "FileGuid")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("파일의 유일한 키의 데이터필드를 가져오거나 저장합니다.")]
        public string FileGuid { get; set; }

        [DefaultValue(typeof(string), "FileName")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("파일명의 데이터필드를 가져오거나 저장합니다.")]
        public string FileName { get; set; }

        [DefaultValue(typeof(string), "FileSize")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("파일크기의 데이터필드를 가져오거나 저장합니다.")]
        public string FileSize { get; set; }

        [DefaultValue(typeof(string), "LogicalFilePath")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("논리적 파일 경로의 데이터필드를 가져오거나 저장합니다.")]
        public string LogicalFilePath { get; set; }

        [DefaultValue(typeof(string), "PhysicalFilePath")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("물리적 파일 경로의 데이터필드를 가져오거나 저장합니다.")]
        public string PhysicalFilePath { get; set; }

        /// <summary>
        /// Applies every DefaultValueAttribute through TypeDescriptor, so the attribute values
        /// become the actual initial values, for example FileName = "FileName"; a property without
        /// one stays null.
        /// </summary>
        public FileUploadFields()
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                DefaultValueAttribute myAttribute = (DefaultValueAttribute)descriptor.Attributes[typeof(DefaultValueAttribute)];
                if (myAttribute != null)
                {
                    descriptor.SetValue(this, myAttribute.Value);
                }
            }
        }
    }
}
