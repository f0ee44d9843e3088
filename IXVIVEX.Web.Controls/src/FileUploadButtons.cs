/*
 * Groups the visibility flags for the upload control's command buttons into one expandable
 * designer property. The constructor applies each property's DefaultValueAttribute by reflection,
 * so all four flags start true. The converter summarises the object as a list of the flags that
 * are turned off, and it recreates a default instance from any string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Globalization;

namespace IXVIVEX.Web.Controls
{
    [TypeConverter(typeof(FileUploadButtonsConverter))]
    public class FileUploadButtons
    {
        /// <summary>
        /// Reflection over the component-model properties sets each flag from its [DefaultValue]. A
        /// flag added without that attribute would start false and would then always appear in
        /// ConvertTo's output.
        /// </summary>
        public FileUploadButtons()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                // Properties that lack the attribute are skipped and keep their CLR default.
                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 파일업로드 버튼 보이기 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("업로드 시작 버튼의 보이기 여부를 설정하거나 가져옵니다.")]
        public bool ShowStartUpload { get; set; }

        /// <summary>
        /// 파일추가 버튼 보이기 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("추가 버튼의 보이기 여부를 설정하거나 가져옵니다.")]
        public bool ShowAdd { get; set; }


        /// <summary>
        /// 선택제거 버튼 보이기 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("선택제거 버튼의 보이기 여부를 설정하거나 가져옵니다.")]
        public bool ShowRemoveSelectedFiles { get; set; }

        /// <summary>
        /// 모두제거 버튼 보이기 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("모두제거 버튼의 보이기 여부를 설정하거나 가져옵니다.")]
        public bool ShowRemoveAllFiles { get; set; }
    }

    /// <summary>
    /// This follows the same pattern as the other converters: the string form lists only the flags
    /// whose value is false.
    /// </summary>
    internal class FileUploadButtonsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            if (t == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, t);
        }

        /// <summary>
        /// The text of the string is ignored. The result is a new instance with all four flags
        /// true, unless construction throws, in which case the base converter handles the value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                try
                {
                    return new FileUploadButtons();
                }
                catch
                {
                }
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Example: with ShowAdd and ShowRemoveAllFiles false, the result is ShowAdd="False",
        /// ShowRemoveAllFiles="False". With every flag true the result is an empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                string buf = string.Empty;

                // A value that is not a FileUploadButtons throws InvalidCastException here.
                FileUploadButtons obj = (FileUploadButtons)value;

                if (obj.ShowStartUpload != true) {
                    // ", " is added only after the first entry, so the list never starts with a
                    // separator.
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("ShowStartUpload=\"{0}\"", obj.ShowStartUpload.ToString());
                }

                if (obj.ShowAdd != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("ShowAdd=\"{0}\"", obj.ShowAdd.ToString());
                }

                if (obj.ShowRemoveSelectedFiles != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("ShowRemoveSelectedFiles=\"{0}\"", obj.ShowRemoveSelectedFiles.ToString());
                }

                if (obj.ShowRemoveAllFiles != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("ShowRemoveAllFiles=\"{0}\"", obj.ShowRemoveAllFiles.ToString());
                }

                return buf;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
