using System;
using System.ComponentModel;
using System.Globalization;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// FileUpload의 파일 수, 용량 및 확장자 제한
    /// </summary>
    [TypeConverter(typeof(FileUploadLimitsConverter))]
    public class FileUploadLimits
    {
        /// <summary>
        /// 각 속성을 DefaultValue의 값으로 초기화합니다 (총 5개, 개별 제한: 1 GB, 전체 제한: 1 GB, 모든 확장자).
        /// </summary>
        public FileUploadLimits()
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
        /// 한 번에 올릴 수 있는 파일의 수
        /// </summary>
        [DefaultValue(typeof(int), "5"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("한 번에 업로드할 수 있는 파일의 수를 가져오거나 저장합니다.")]
        public int TotalFilesCount { get; set; }

        /// <summary>
        /// 파일 하나의 최대 크기 (단위: IndividualFileUnit)
        /// </summary>
        [DefaultValue(typeof(int), "1"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("파일 하나의 최대 크기를 가져오거나 저장합니다.")]
        public int IndividualFileLength { get; set; }

        /// <summary>
        /// IndividualFileLength의 단위
        /// </summary>
        [DefaultValue(typeof(FileSizeUnit), "GB"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("파일 하나의 최대 크기의 단위를 가져오거나 저장합니다.")]
        public FileSizeUnit IndividualFileUnit { get; set; }

        /// <summary>
        /// 모든 파일의 합계 최대 크기 (단위: TotalFilesUnit)
        /// </summary>
        [DefaultValue(typeof(int), "1"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("모든 파일의 합계 최대 크기를 가져오거나 저장합니다.")]
        public int TotalFilesLength { get; set; }

        /// <summary>
        /// TotalFilesLength의 단위
        /// </summary>
        [DefaultValue(typeof(FileSizeUnit), "GB"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("모든 파일의 합계 최대 크기의 단위를 가져오거나 저장합니다.")]
        public FileSizeUnit TotalFilesUnit { get; set; }

        /// <summary>
        /// 업로드를 허용할 확장자 (',' 또는 ';'로 구분, 앞의 '.'은 생략 가능, 비우면 모두 허용)
        /// </summary>
        [DefaultValue(typeof(string), ""), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("업로드를 허용할 확장자를 ',' 또는 ';'로 구분해서 가져오거나 저장합니다. 비어 있으면 모든 확장자를 허용합니다.")]
        public string PermittedExtensions { get; set; }
    }

    /// <summary>
    /// FileUploadLimits 속성에 대한 형식 변환기를 나타냅니다.
    /// </summary>
    internal class FileUploadLimitsConverter : ExpandableObjectConverter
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
            return value is string ? new FileUploadLimits() : base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// 속성 창에 "총 5개, 개별 제한: 1 GB, 전체 제한: 1 GB"의 형태로 보입니다.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            FileUploadLimits obj = value as FileUploadLimits;
            if (destinationType == typeof(string) && obj != null)
            {
                return string.Format("총 {0}개, 개별 제한: {1} {2}, 전체 제한: {3} {4}", obj.TotalFilesCount, obj.IndividualFileLength, obj.IndividualFileUnit, obj.TotalFilesLength, obj.TotalFilesUnit);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
