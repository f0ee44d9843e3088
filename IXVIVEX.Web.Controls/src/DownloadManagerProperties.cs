/*
 * Holds the download manager settings (three button flags, a root-folder restriction and a default
 * folder path) as one expandable designer property. It follows the same defaults-from-attributes
 * constructor and string converter pattern as the other settings classes here. A new instance has
 * the flags true, RootFolder set to DownloadRootFolder.NotSet and DefaultFolder set to an empty
 * string. ConvertTo writes only the settings that differ from those defaults, and ConvertFrom
 * turns any string back into a default instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Globalization;
using IXVIVEX.Common;

namespace IXVIVEX.Web.Controls
{
    [TypeConverter(typeof(DownloadManagerPropertiesConverter))]
    public class DownloadManagerProperties
    {
        /// <summary>
        /// Without this loop DefaultFolder would start as null. ConvertTo treats null as different
        /// from "" and would write it out.
        /// </summary>
        public DownloadManagerProperties()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // For RootFolder the attribute holds the enum member parsed from "NotSet" by the
                // (Type, string) constructor. For DefaultFolder it holds the empty string.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 다운로드 매니저의 폴더열기 버튼 활성화 여부를 설정하거나 가져옵니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("다운로드 매니저의 폴더열기 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableOpenFolderButton { get; set; }

        /// <summary>
        /// 다운로드 매니저의 경로변경 버튼 활성화 여부를 설정하거나 가져옵니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("다운로드 매니저의 경로변경 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableChangeFolderButton { get; set; }

        /// <summary>
        /// 다운로드 매니저의 취소 버튼 활성화 여부를 설정하거나 가져옵니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("다운로드 매니저의 취소 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.\r\n취소 버튼을 비활성화 하시면, 다운로드가 완료될 때까지 사용자는 다운로드 취소를 할 수 없습니다.")]
        public bool EnableCancelButton { get; set; }

        /// <summary>
        /// 다운로드 받을 최상위 경로 제한 정보를 설정하거나 가져옵니다.
        /// </summary>
        [DefaultValue(typeof(DownloadRootFolder), "NotSet")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("다운로드 받을 최상위 경로 제한 정보를 저장하거나 가져옵니다.\r\n최상위 경로를 제한하시면, 해당 경로의 상위 경로에는 파일을 다운로드할 수 없습니다.")]
        public DownloadRootFolder RootFolder { get; set; }

        /// <summary>
        /// 다운로드 받을 기본 경로를 설정하거나 가져옵니다.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("다운로드 매니저의 다운로드 기본 경로를 지정합니다.\r\n클라이언트 컴퓨터에 해당 폴더가 존재하지 않을 경우에는 해당 폴더를 자동으로 생성합니다.\r\n다만, 지정한 드라이브가 존재하지 않을 경우에는 1) 직전에 다운로드 받은 폴더, 2) 내 문서 폴더의 순서대로 설정됩니다.")]
        public string DefaultFolder { get; set; }
    }

    internal class DownloadManagerPropertiesConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// String is accepted as a source type so markup text can be turned into an instance.
        /// Everything else goes to the base converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            if (t == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, t);
        }

        /// <summary>
        /// Any string, whatever it contains, produces a new default instance. If construction
        /// throws, the value falls through to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                try
                {
                    return new DownloadManagerProperties();
                }
                catch
                {
                }
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Example: with EnableCancelButton false and DefaultFolder set to C:\Down, the result is
        /// EnableCancelButton="False", DefaultFolder="C:\Down". With all defaults the result is an
        /// empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                string buf = string.Empty;

                // The value must be a DownloadManagerProperties. Any other type throws
                // InvalidCastException on this cast.
                DownloadManagerProperties obj = (DownloadManagerProperties)value;

                if (obj.EnableOpenFolderButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableOpenFolderButton=\"{0}\"", obj.EnableOpenFolderButton.ToString());
                }

                if (obj.EnableChangeFolderButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableChangeFolderButton=\"{0}\"", obj.EnableChangeFolderButton.ToString());
                }

                if (obj.EnableCancelButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableCancelButton=\"{0}\"", obj.EnableCancelButton.ToString());
                }

                // Enum ToString() writes the member name, which matches how the default is
                // declared in the attribute.
                if (obj.RootFolder != DownloadRootFolder.NotSet) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("RootFolder=\"{0}\"", obj.RootFolder.ToString());
                }

                // The check compares only with "", so a null DefaultFolder still counts as set. It
                // is then written as DefaultFolder="", because string.Format renders null as
                // empty.
                if (obj.DefaultFolder != "") {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("DefaultFolder=\"{0}\"", obj.DefaultFolder);
                }

                return buf;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
