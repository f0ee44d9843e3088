/*
 * Holds on/off flags for the document viewer's toolbar buttons and ratio combo box as one
 * expandable designer property, and converts the object to and from a string for the property grid
 * and markup. The constructor reads each property's DefaultValueAttribute through TypeDescriptor
 * and assigns it, so a new instance starts with every flag true. The converter depends on that:
 * ConvertFrom returns a new default instance for any string, and ConvertTo writes only the flags
 * that differ from true. The attribute literals and the checks in ConvertTo must be kept in step
 * when a flag is added or its default changes.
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
    /// <summary>
    /// This attribute makes the designer show the object as an expandable node with a one-line text
    /// summary.
    /// </summary>
    [TypeConverter(typeof(DocumentViewerPropertiesConverter))]
    public class DocumentViewerProperties
    {
        /// <summary>
        /// Copies the declared defaults into the auto-properties. Without this loop every bool
        /// would start false, which contradicts the [DefaultValue] metadata and would make
        /// ConvertTo report every flag as changed.
        /// </summary>
        public DocumentViewerProperties()
        {
            // GetProperties(this) returns the public properties as the component model sees them,
            // attributes included. Properties without a DefaultValueAttribute are left untouched.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // The indexer returns null when the attribute is absent, and the next check
                // handles that. For these flags attribute.Value is the bool true, converted from
                // the string "true" by the attribute's (Type, string) constructor.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null)
                {
                    // SetValue goes through the descriptor, so the default must match the property
                    // type. A mismatched default would throw here, during construction.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 도큐먼트뷰어의 열기 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 열기 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableOpenButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 파일저장 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 저장 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableSaveButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 인쇄 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 인쇄 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnablePrintButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 이전페이지 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 이전페이지 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnablePreviousButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 다음페이지 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 다음페이지 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableNextButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 화면비율 콤보박스 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 화면비율 콤보박스을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableScreenRatioComboBox { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 축소 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 축소 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableZoomOutButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 확대 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 확대 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableZoomInButton { get; set; }

        /// <summary>
        /// 도큐먼트뷰어의 검색 버튼 활성화 여부
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("도큐먼트 뷰어의 검색 버튼을 활성화할 것인지 여부를 저장하거나 가져옵니다.")]
        public bool EnableSearchButton { get; set; }
    }

    /// <summary>
    /// ExpandableObjectConverter supplies the expansion into child properties. The overrides below
    /// add the string round trip.
    /// </summary>
    internal class DocumentViewerPropertiesConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Accepting string lets a markup attribute or typed-in text reach ConvertFrom. Other
        /// source types follow the base rules.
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
        /// The string's content is never read. Any string, empty included, yields a new instance
        /// with all defaults.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                // If the constructor throws, the exception is swallowed and control falls through
                // to the base conversion below.
                try
                {
                    return new DocumentViewerProperties();
                }
                catch
                {
                }
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// For string output, this builds a summary of only the flags that are false. They appear
        /// in declaration order as Name="Value" pairs joined by ", ". Example: with
        /// EnableSaveButton and EnableSearchButton false, the result is EnableSaveButton="False",
        /// EnableSearchButton="False". An all-default object gives an empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                string buf = string.Empty;

                // The value is cast without a check, so it must be a DocumentViewerProperties. A
                // null value makes the first property read below throw.
                DocumentViewerProperties obj = (DocumentViewerProperties)value;

                if (obj.EnableOpenButton != true) {
                    // The separator is added only once buf already holds an entry, so the first
                    // pair has no leading comma.
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    // bool.ToString() yields "False", capitalised, and that is the text that
                    // appears between the quotes.
                    buf += string.Format("EnableOpenButton=\"{0}\"", obj.EnableOpenButton.ToString());
                }

                if (obj.EnableSaveButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableSaveButton=\"{0}\"", obj.EnableSaveButton.ToString());
                }

                if (obj.EnablePrintButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnablePrintButton=\"{0}\"", obj.EnablePrintButton.ToString());
                }

                if (obj.EnablePreviousButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnablePreviousButton=\"{0}\"", obj.EnablePreviousButton.ToString());
                }

                if (obj.EnableNextButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableNextButton=\"{0}\"", obj.EnableNextButton.ToString());
                }

                if (obj.EnableScreenRatioComboBox != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableScreenRatioComboBox=\"{0}\"", obj.EnableScreenRatioComboBox.ToString());
                }

                if (obj.EnableZoomOutButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableZoomOutButton=\"{0}\"", obj.EnableZoomOutButton.ToString());
                }

                if (obj.EnableZoomInButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableZoomInButton=\"{0}\"", obj.EnableZoomInButton.ToString());
                }

                if (obj.EnableSearchButton != true) {
                    buf += string.IsNullOrEmpty(buf) ? "" : ", ";
                    buf += string.Format("EnableSearchButton=\"{0}\"", obj.EnableSearchButton.ToString());
                }

                return buf;
            }
            // Other destination types are left to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
