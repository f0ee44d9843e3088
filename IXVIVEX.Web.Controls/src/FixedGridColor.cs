using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace IXVIVEX.Web.Controls {
    /// <summary>
    /// FixedGrid 컨트롤에 사용할 색상 정보를 나타냅니다.
    /// </summary>
    [TypeConverter(typeof(FixedGridColorConverter))]
    public class FixedGridColor {
        /// <summary>
        /// FixedGridColor 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public FixedGridColor() {
            // Auto-properties start as Color.Empty. This loop turns each [DefaultValue] string
            // into its Color, so a new instance starts with the listed scheme: Even #ffffff,
            // Header #f7f3f7, Highlight #ffff00, Odd #f7f7f7, Pager #cccddd and Top #ffa629. The
            // designer also compares against these values when deciding whether to persist a
            // color.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // The lookup gives null for properties without the attribute. All six color
                // properties have it.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null) {
                    // The attribute has already converted each hex string into a Color, so this is
                    // a typed assignment with no further parsing.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 짝수 행의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#ffffff")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("짝수 행의 배경색을 가져오거나 저장합니다.")]
        public Color Even { get; set; }

        /// <summary>
        /// 헤더의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#f7f3f7")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("헤더 행의 배경색을 가져오거나 저장합니다.")]
        public Color Header { get; set; }

        /// <summary>
        /// 강조된 행의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#ffff00")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("마우스를 클릭해서 선택된 행의 배경색을 가져오거나 저장합니다.")]
        public Color Highlight { get; set; }

        /// <summary>
        /// 홀수 행의 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#f7f7f7")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("홀수 행의 배경색을 가져오거나 저장합니다.")]
        public Color Odd { get; set; }

        /// <summary>
        /// 페이저에서 배경색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#cccddd")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("페이저의 배경색을 가져오거나 저장합니다.")]
        public Color Pager { get; set; }

        /// <summary>
        /// 테이블 상단 2픽셀 테두리의 색을 가져오거나 저장합니다.
        /// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
        [DefaultValue(typeof(Color), "#ffa629")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("IXVIVEX Framework")]
        [Description("테이블 상단 2픽셀 테두리의 색을 가져오거나 저장합니다.")]
        public Color Top { get; set; }
    }

    /// <summary>
    /// FixedGridColor 속성에 대한 형식 변환기를 나타냅니다.
    /// </summary>
    internal class FixedGridColorConverter : ExpandableObjectConverter {
        /// <summary>
        /// FixedGridColorConverter 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public FixedGridColorConverter() {
        }

        /// <summary>
        /// 지정된 형식으로 형식 변환기의 지정된 속성을 변환합니다.
        /// </summary>
        /// <param name="context">형식 및 이 속성을 사용하는 개체에 대한 추가 정보를 제공합니다.</param>
        /// <param name="culture">선택적 CultureInfo입니다. CultureInfo가 지정되지 않은 경우에는 현재 컬처가 사용됩니다.</param>
        /// <param name="value">변환할 System.Object</param>
        /// <param name="destinationType">지정된 값을 변환할 System.Type</param>
        /// <returns>변환된 값</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            // In the property grid the collapsed FixedGridColor row always reads "(Color)" instead
            // of a type name. The six colors are edited by expanding it, which the
            // ExpandableObjectConverter base makes possible.
            if (destinationType == typeof(string)) {
                return "(Color)";
            }
            // Other target types fall through to the default conversion, which keeps the expansion
            // and property listing behaviour.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
