/*
 * Holds a radio button image's URL, height and width, and lets a designer or markup give all three
 * as one comma-separated string. RadioButtonImageConverter reads "width, height, url" into a new
 * RadioButtonImage and writes an instance back in the same three-part order. Because it extends
 * ExpandableObjectConverter, a property grid can also expand the object into its three properties.
 * NotifyParentProperty on each property tells the owning property when that value changes.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Globalization;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// RadioButtonImage의 요약 설명입니다.
    /// </summary>
    [TypeConverter(typeof(RadioButtonImageConverter))]
    public class RadioButtonImage
    {
        /// <summary>라디오버튼 이미지 URL을 나타냅니다.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("라디오버튼 이미지의 경로를 가져오거나 저장합니다.")]
        public string ImageUrl { get; set; }

        /// <summary>라디오버튼 이미지의 높이를 나타냅니다.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("라디오버튼 이미지의 높이를 가져오거나 저장합니다.")]
        public Unit Height { get; set; }

        /// <summary>이미지셋의 이미지의 넓이를 나타냅니다.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("라디오버튼 이미지의 넓이를 가져오거나 저장합니다.")]
        public Unit Width { get; set; }
    }

    /// <summary>
    /// RadioButtonImageConverter에 대한 요약 설명입니다.
    /// </summary>
    public class RadioButtonImageConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Only string is added as a source type. Every other source type is decided by the base
        /// converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            if (t == typeof(string)) return true;
            return base.CanConvertFrom(context, t);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                try
                {
                    RadioButtonImage radioButtonImage = new RadioButtonImage();
                    string[] strParts = ((string)value).Split(',');

                    // The split must give exactly three parts. For example, "16px,16px,a.png"
                    // works. A URL that itself contains a comma gives four parts, so it falls
                    // through to the exception.
                    if (strParts.Length == 3)
                    {
                        // Unit.Parse throws on text such as "abc". The empty catch swallows that,
                        // so a bad unit and a wrong part count both end in the same
                        // ArgumentException below.
                        radioButtonImage.Width = Unit.Parse(strParts[0].Trim());
                        radioButtonImage.Height = Unit.Parse(strParts[1].Trim());
                        radioButtonImage.ImageUrl = strParts[2].Trim();
                        return radioButtonImage;
                    }
                }
                catch { /* ignore */}

                // The message format comes from LanguageManager, and the original string is put
                // into it.
                throw new ArgumentException(String.Format(International.LanguageManager.GetString("Cannot_convert_to_RadioButtonImage_property"), value));
            }
            // Values that are not strings are handed to the base converter unchanged.
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Each part is written only when it is set, but both ", " separators always are. Width 16px,
        /// Height 16px and ImageUrl "a.png" give "16px, 16px, a.png", and no Height gives
        /// "16px, , a.png": the three parts ConvertFrom reads back.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                RadioButtonImage imageSet = (RadioButtonImage)value;
                String returnValue = String.Empty;

                if (!imageSet.Width.IsEmpty)
                    returnValue += imageSet.Width.ToString();

                returnValue += ", ";
                if (!imageSet.Height.IsEmpty)
                    returnValue += imageSet.Height.ToString();

                returnValue += ", ";
                if (!String.IsNullOrEmpty(imageSet.ImageUrl))
                    returnValue += imageSet.ImageUrl;

                return returnValue;
            }
            // Destination types other than string are handed to the base converter.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
