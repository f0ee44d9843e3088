using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using IXVIVEX.Common;

namespace IXVIVEX.Web.Controls {
    /// <summary>
    /// 바운드 필드를 나타냅니다.
    /// </summary>
    public class BoundDataField : TextDataField {
        /// <summary>
        /// BoundDataField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public BoundDataField() {
        }
    }

    /// <summary>
    /// 체크박스가 바운드된 필드를 나타냅니다.
    /// </summary>
    public class CheckBoxField : TextDataField {
        /// <summary>
        /// CheckBoxField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public CheckBoxField() {
            // Auto-properties ignore [DefaultValue], so without this loop AutoTab would start
            // false, not true. Every property with the attribute is assigned its declared default
            // through the type descriptor. This also covers inherited ones such as DataTextField,
            // which then starts as "" rather than null.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this)) {
                // The indexer returns null when the property carries no DefaultValueAttribute, so
                // only annotated properties are touched.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null) {
                    // A value whose type does not fit the property makes SetValue throw, so each
                    // DefaultValue must match its property's type exactly.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// Enter 키 입력시 자동 Tab을 수행할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.")]
        public bool AutoTab { get; set; }

        /// <summary>
        /// 도트 영역 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("DOT 이미지 출력 여부를 가져오거나 저장합니다.")]
        public bool ShowDot { get; set; }

        /// <summary>
        /// 체크 상태가 바운드되는 필드의 이름을 가져오거나 저장합니다.
        /// </summary>
        [Description("FixedGrid 컬럼의 데이터베이스 필드명을 가져오거나 저장합니다.")]
        [Category("IXVIVEX Framework")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DataCheckedField {
           // The designer writes this name; nothing here checks that the field exists in the bound
           // data.
           get; set;
        }
    }

    /// <summary>
    /// 데이터 피커 바운드 필드를 나타냅니다.
    /// </summary>
    public class DatePickerField : BaseDataField {
        /// <summary>
        /// 컨트롤의 활성화 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화 속성을 가져오거나 저장합니다.")]
        public bool Enabled { get; set; }

        /// <summary>
        /// 읽기전용 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("읽기전용 속성을 가져오거나 저장합니다.")]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 날짜가 바운드되는 필드의 이름을 가져오거나 저장합니다.
        /// </summary>
        [Description("FixedGrid 컬럼의 데이터베이스 필드명을 가져오거나 저장합니다.")]
        [Category("IXVIVEX Framework")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DataDateField {
           // The constructor applies the attributes, so this starts as "" and Enabled as true.
           get; set;
        }

        /// <summary>
        /// DatePickerField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public DatePickerField() {
            // As in CheckBoxField, every property is given its DefaultValue, so Enabled starts
            // true, the value the designer omits as default.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this)) {
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null) {
                    property.SetValue(this, attribute.Value);
                }
            }
        }
    }

    /// <summary>
    /// 하이퍼링크 바운드 필드를 나타냅니다.
    /// </summary>
    public class HyperLinkField : TextDataField {
        /// <summary>
        /// 하이퍼링크의 URL 바운드되는 필드의 이름을 가져오거나 저장합니다.
        /// </summary>
        [Description("FixedGrid 컬럼의 데이터베이스 필드명을 가져오거나 저장합니다.")]
        [Category("IXVIVEX Framework")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DataNavigateUrlField {
            // There is no initializing constructor here, so this and the inherited DataTextField
            // stay null until the page or designer assigns them.
            get; set;
        }

        /// <summary>
        /// HyperLinkField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public HyperLinkField() {
        }
    }

    /// <summary>
    /// 링크버튼 바운드 필드를 나타냅니다.
    /// </summary>
    public class LinkButtonField : TextDataField {
        /// <summary>
        /// LinkButtonField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public LinkButtonField() {
        }
    }

    /// <summary>
    /// 라디오버튼이 바운드된 필드를 나타냅니다.
    /// </summary>
    public class RadioButtonField : TextDataField {
        /// <summary>
        /// RadioButtonField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public RadioButtonField() {
            // This matches the CheckBoxField constructor. Without it AutoTab would start false
            // even though the designer shows true as the default and would not persist that value.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this)) {
                // Properties lacking the attribute keep their CLR default.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null) {
                    // The assignment goes through the descriptor, so it uses the property's own
                    // setter, including one in a subclass.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// 컨트롤을 클릭하면 서버에 자동으로 다시 게시되는지 여부를 나타내는 값을 가져오거나 설정합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤을 클릭하면 서버에 자동으로 다시 게시됩니다.")]
        public bool AutoPostBack { get; set; }

        /// <summary>
        /// Enter 키 입력시 자동 Tab을 수행할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.")]
        public bool AutoTab { get; set; }

        /// <summary>
        /// 도트 영역 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("DOT 이미지 출력 여부를 가져오거나 저장합니다.")]
        public bool ShowDot { get; set; }

        /// <summary>
        /// 체크 상태가 바운드되는 필드의 이름을 가져오거나 저장합니다.
        /// </summary>
        [Description("FixedGrid 컬럼의 데이터베이스 필드명을 가져오거나 저장합니다.")]
        [Category("IXVIVEX Framework")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DataCheckedField {
           // This has the same name and attributes as CheckBoxField.DataCheckedField but is
           // declared separately. The two types share only TextDataField.
           get; set;
        }
    }

    /// <summary>
    /// 템플릿 바운드 필드를 나타냅니다.
    /// </summary>
    [ToolboxData("<{0}:TemplateField></{0}:TemplateField>")]
    public class TemplateField : BaseDataField {
        /// <summary>
        /// 템플릿 바운드 필드의 머리글 영역에 대한 템플릿을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue((string)null)]
        [TemplateContainer(typeof(IDataItemContainer), BindingDirection.OneWay)]
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate HeaderTemplate { get; set; }

        /// <summary>
        /// 템플릿 바운드 필드의 항목 영역에 대한 템플릿을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue((string)null)]
        [TemplateContainer(typeof(TableRow), BindingDirection.TwoWay)]
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate ItemTemplate { get; set; }

        /// <summary>
        /// TemplateField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public TemplateField() {
        }
    }

    /// <summary>
    /// 텍스트상자 바운드 필드를 나타냅니다.
    /// </summary>
    public class TextBoxField : TextDataField {
        /// <summary>
        /// TextBoxField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public TextBoxField() {
            // This sets AutoTab and Enabled to true and the enum properties to Inherit or Default,
            // matching what the designer treats as unchanged. Without it Enabled would be false.
            // MaxLength becomes 0, the same as the CLR default.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this)) {
                // Inherited annotated properties such as DataTextField are reset here as well.
                DefaultValueAttribute attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
                if (attribute != null) {
                    // Every DefaultValue on this class must stay convertible to its property type.
                    // A mismatch makes construction throw.
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        /// <summary>
        /// Enter 키 입력시 자동 Tab을 수행할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.")]
        public bool AutoTab { get; set; }

        /// <summary>
        /// 필수입력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("필수입력 아이콘 출력 여부를 가져오거나 저장합니다.")]
        public bool Compulsory { get; set; }

        /// <summary>
        /// 컨트롤의 활성화 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화 속성을 가져오거나 저장합니다.")]
        public bool Enabled { get; set; }


        /// <summary>
        /// 텍스트 상자 컨트롤의 텍스트에 대한 수평 정렬 스타일을 가져오거나 설정합니다.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Inherit)]
        [Category("IXVIVEX Framework")]
        [Description("수평 정렬상태를 가져오거나 저장합니다.")]
        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// 편집 인터페이스에 호환되는 IME(Input Method Editor)를 사용하는 언어권에서
        /// 문자를 입력하기 위한 IME에 대한 초기 설정 모드를 가져오거나 설정합니다.
        /// </summary>
        [DefaultValue(ImeMode.Default)]
        [Category("IXVIVEX Framework")]
        [Description("텍스트박스의 입력 속성을 가져오거나 저장합니다.")]
        public ImeMode ImeMode { get; set; }

        /// <summary>
        /// 텍스트 상자 컨트롤에 입력된 문자의 대/소문자 스타일을 나타내는 값을 가져오거나 설정합니다.
        /// </summary>
        [DefaultValue(LetterCase.Inherit)]
        [Category("IXVIVEX Framework")]
        [Description("입력하는 문자를 대/소문자로 자동으로 변경하는 속성을 가져오거나 저장합니다.")]
        public LetterCase LetterCase { get; set; }

        /// <summary>
        /// 편집 앙식의 TextBox 컨트롤 클라이언트에 입력할 수 있는 최대 문자 수를 가져오거나 설정합니다.
        /// </summary>
        [DefaultValue(0)]
        [Category("IXVIVEX Framework")]
        [Description("입력하는 텍스트의 최대 허용 길이를 가져오거나 저장합니다.")]
        public int MaxLength { get; set; }

        /// <summary>
        /// 읽기전용 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("읽기전용 속성을 가져오거나 저장합니다.")]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 도트 영역 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("DOT 이미지 출력 여부를 가져오거나 저장합니다.")]
        public bool ShowDot { get; set; }
    }

    /// <summary>
    /// 텍스트가 바운드된 열을 나타냅니다.
    /// </summary>
    public class TextDataField : BaseDataField {

        /// <summary>
        /// 텍스트가 바운드되는 필드의 이름을 가져오거나 저장합니다.
        /// </summary>
        [Description("FixedGrid 컬럼 필드의 Text에 바인딩될 데이터베이스 필드명을 가져오거나 저장합니다.")]
        [Category("IXVIVEX Framework")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DataTextField {
           // This defaults to "" only in the subclasses whose constructors apply DefaultValue. In
           // a plain TextDataField, BoundDataField, HyperLinkField or LinkButtonField it stays
           // null.
           get; set;
        }

        /// <summary>
        /// TextDataField 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public TextDataField() {
        }
    }
}
