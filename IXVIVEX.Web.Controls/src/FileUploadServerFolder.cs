using System;
using System.ComponentModel;
using System.Globalization;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// 업로드한 파일을 저장할 서버 폴더
    /// </summary>
    [TypeConverter(typeof(FileUploadServerFolderConverter))]
    public class FileUploadServerFolder
    {
        /// <summary>
        /// 각 속성을 DefaultValue의 값으로 초기화합니다.
        /// </summary>
        public FileUploadServerFolder()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 업로드 폴더 아래에 만들 하위 폴더의 형태
        /// </summary>
        [DefaultValue(typeof(SubFolderFormat), "Empty"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("업로드 폴더 아래에 만들 하위 폴더의 형태를 가져오거나 저장합니다.")]
        public SubFolderFormat SubFolderFormat { get; set; }

        /// <summary>
        /// 업로드 폴더: 논리 경로("~/upload") 또는 물리 경로("D:\upload")
        /// </summary>
        [DefaultValue(typeof(string), ""), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("업로드 폴더의 논리 경로(예: ~/upload) 또는 물리 경로(예: D:\\upload)를 가져오거나 저장합니다.")]
        public string UploadPath { get; set; }
    }

    /// <summary>
    /// FileUploadServerFolder 속성에 대한 형식 변환기를 나타냅니다.
    /// </summary>
    internal class FileUploadServerFolderConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            return t == typeof(string) || base.CanConvertFrom(context, t);
        }

        /// <summary>
        /// 문자열에서는 기본값을 가진 새 인스턴스를 만듭니다.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            return value is string ? new FileUploadServerFolder() : base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            FileUploadServerFolder obj = value as FileUploadServerFolder;
            if (destinationType == typeof(string) && obj != null)
            {
                return obj.UploadPath;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
