using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI.WebControls;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// 바나나 에이전트 설치 페이지의 각종 속성
    /// </summary>
    [TypeConverter(typeof(IxvivexAgentSetupConverter))]
    public class IxvivexAgentSetup
    {
        /// <summary>
        /// 각 속성을 DefaultValue의 값으로 초기화합니다.
        /// </summary>
        public IxvivexAgentSetup()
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
        /// 설치 페이지의 URL
        /// </summary>
        [DefaultValue(typeof(string), ""), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("바나나 에이전트 설치 페이지의 URL을 가져오거나 저장합니다.")]
        public string PageUrl { get; set; }

        /// <summary>
        /// 설치 페이지 창의 넓이
        /// </summary>
        [DefaultValue(typeof(Unit), "500px"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("설치 페이지 창의 넓이를 가져오거나 저장합니다.")]
        public Unit Width { get; set; }

        /// <summary>
        /// 설치 페이지 창의 높이
        /// </summary>
        [DefaultValue(typeof(Unit), "400px"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("설치 페이지 창의 높이를 가져오거나 저장합니다.")]
        public Unit Height { get; set; }

        /// <summary>
        /// 설치 안내 메시지를 보이는 방법
        /// </summary>
        [DefaultValue(typeof(SetupMessageType), "Confirm"), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("설치 안내 메시지를 보이는 방법을 가져오거나 저장합니다.")]
        public SetupMessageType SetupMessageType { get; set; }

        /// <summary>
        /// 설치 안내 메시지
        /// </summary>
        [DefaultValue(typeof(string), ""), NotifyParentProperty(true), Category("IXVIVEX Framework"), Description("바나나 에이전트 설치 안내 메시지를 가져오거나 저장합니다.")]
        public string SetupMessage { get; set; }
    }

    /// <summary>
    /// IxvivexAgentSetup 속성에 대한 형식 변환기를 나타냅니다.
    /// </summary>
    internal class IxvivexAgentSetupConverter : ExpandableObjectConverter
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
            return value is string ? new IxvivexAgentSetup() : base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IxvivexAgentSetup obj = value as IxvivexAgentSetup;
            if (destinationType == typeof(string) && obj != null)
            {
                return obj.PageUrl;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
