using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// FileUpload 컨트롤에 사용할 색상 정보를 나타냅니다.
    /// </summary>
    [TypeConverter(typeof(FileUploadColorConverter))]
    public class FileUploadColor
    {
        /// <summary>
        /// FileUploadColor 클래스의 새 인스턴스를 초기화합니다. 각 색상은 DefaultValue의 값으로 시작합니다.
        /// </summary>
        public FileUploadColor()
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
        /// 테이블 상단 2픽셀 테두리의 색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#ffa629"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("테이블 상단 2픽셀 테두리의 색을 가져오거나 저장합니다.")]
        public Color Top { get; set; }

        /// <summary>
        /// 전송 상태 막대의 색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#7c38bc"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("전송 상태 막대의 색을 가져오거나 저장합니다.")]
        public Color ProgressBar { get; set; }

        /// <summary>
        /// 파일 정보 영역의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#d1d1d1"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("파일 정보 영역의 배경색을 가져오거나 저장합니다.")]
        public Color FileInfo { get; set; }

        /// <summary>
        /// 버튼 영역의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#cccddd"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("버튼 영역의 배경색을 가져오거나 저장합니다.")]
        public Color Command { get; set; }

        /// <summary>
        /// 파일을 끌어다 놓는 영역의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#eceee4"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("파일을 끌어다 놓는 영역의 배경색을 가져오거나 저장합니다.")]
        public Color DropSpot { get; set; }

        /// <summary>
        /// 버튼의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#cccddd"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("버튼의 배경색을 가져오거나 저장합니다.")]
        public Color ButtonBackground { get; set; }

        /// <summary>
        /// 버튼의 테두리 색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "#a6a8ce"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("버튼의 테두리 색을 가져오거나 저장합니다.")]
        public Color ButtonBorder { get; set; }

        /// <summary>
        /// 버튼의 글자색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), "Black"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("버튼의 글자색을 가져오거나 저장합니다.")]
        public Color ButtonForeColor { get; set; }
    }

    /// <summary>
    /// FileUploadColor 속성에 대한 형식 변환기를 나타냅니다.
    /// </summary>
    internal class FileUploadColorConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 속성 창에는 "(Color)"로 보이고, 펼쳐서 각 색상을 고칩니다.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return "(Color)";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// 색상과 "#rrggbb" 문자열 사이의 변환
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// "#rrggbb" 또는 색 이름을 Color로 바꿉니다. DefaultValue와 같은 변환기를 써서 기본값과 비교할 수 있습니다.
        /// </summary>
        public static Color ToColor(this string Value)
        {
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(Value);
        }

        /// <summary>
        /// Color를 "#rrggbb" 문자열로 바꿉니다.
        /// </summary>
        public static string ToHex(this Color Color)
        {
            return string.Format("#{0:x2}{1:x2}{2:x2}", Color.R, Color.G, Color.B);
        }
    }
}
