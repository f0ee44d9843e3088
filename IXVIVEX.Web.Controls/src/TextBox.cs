/*
 * Wraps the standard ASP.NET TextBox so that it renders inside a span with id ClientID_Container,
 * with a class list and custom attributes built from its properties, plus a per-control startup
 * script that applies client-side input handling. The constructor pushes each declared
 * DefaultValue into its property, so defaults such as AutoTab true and Width 160px hold at run
 * time. ImeMode ties the pieces together: its setter picks the horizontal alignment, the Text
 * getter strips commas in numeric modes, and RenderControl maps it to CSS classes and client
 * calls. CreateChildControls registers the shared and control scripts, the stylesheet and a
 * localized message object in the page head.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXVIVEX.International;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// Client-Side에서 IXVIVEX 프레임워크의 각종 기능들을 함께 이용할 수 있는 텍스트박스
    /// BANANA에서 제공하는 텍스트박스는 Client-Side에서의 이용을 위해 함께 제공되는 TextBox.js를 이용하여 제어할 수 있습니다.
    /// TextBox 컨트롤을 이용하여 텍스트 입력을 할 경우에는 Text대신 Value를 이용하실 수 없으며, Text를 이용해 주셔야 합니다.
    /// </summary>
    [ToolboxData("<{0}:TextBox runat=\"server\" />"),
    ToolboxBitmap(typeof(TextBox), "TextBox.TextBox.bmp")]
    public class TextBox : System.Web.UI.WebControls.TextBox
    {
        /// <summary>
        /// TextBox 생성자
        /// </summary>
        public TextBox()
        {
            // TypeDescriptor lists this instance's properties, inherited ones included; each one
            // that declares a DefaultValueAttribute is set through its setter, so setter side
            // effects also run, e.g. Enabled true sets a white background and ImeMode.Default
            // resets HorizontalAlignment to Inherit.
            foreach (PropertyDescriptor Prop in TypeDescriptor.GetProperties(this))
            {
                DefaultValueAttribute DefaultValue = (DefaultValueAttribute)Prop.Attributes[typeof(DefaultValueAttribute)];
                if (DefaultValue != null)
                {
                    // The attribute supplies an already converted value, e.g. Width's
                    // typeof(Unit), "160px" arrives as a Unit of 160px.
                    Prop.SetValue(this, DefaultValue.Value);
                }
            }
        }

        /// <summary>
        /// 엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true"),
        Category("IXVIVEX Framework"),
        Description("엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.")]
        public bool AutoTab { get; set; }

        /// <summary>
        /// 필수입력 아이콘 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false"),
        Category("IXVIVEX Framework"),
        Description("필수입력 아이콘 출력 여부를 가져오거나 저장합니다.")]
        public bool Compulsory { get; set; }

        /// <summary>
        /// 컨트롤과 컨트롤에 종속적인 각종 오브젝트를 포함한 전체 SPAN 태그의 ID를 가져옵니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("컨트롤과 컨트롤에 종속적인 각종 오브젝트를 포함한 전체 SPAN 태그의 ID를 가져옵니다.")]
        public string ContainerID { get { return this.ClientID + "_Container"; } }

        /// <summary>
        /// 컨트롤의 활성화 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "true"),
        Category("IXVIVEX Framework"),
        Description("컨트롤의 활성화 속성을 가져오거나 저장합니다.")]
        public override bool Enabled
        {
            get { return base.Enabled; }

            set
            {
                // Enabled and ReadOnly both write BackColor, so whichever is set last decides it:
                // ReadOnly = true followed by Enabled = true ends with a white background.
                if (value) { this.BackColor = Color.FromName("White"); }
                else { this.BackColor = Color.FromName("#EAEAE9"); }

                base.Enabled = value;
            }
        }

        /// <summary>
        /// 수평 정렬상태를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Inherit),
        Category("IXVIVEX Framework"),
        Description("수평 정렬상태를 가져오거나 저장합니다.")]
        public HorizontalAlignment HorizontalAlignment
        {
            // Kept in ViewState with ImeMode, whose setter sets it, so the alignment survives postback too.
            get { return ViewState["HorizontalAlignment"] == null ? HorizontalAlignment.Inherit : (HorizontalAlignment)ViewState["HorizontalAlignment"]; }
            // RenderControl reads this back as one of the class letters i, l, c or r.
            set { ViewState["HorizontalAlignment"] = value; }
        }

        /// <summary>
        /// 텍스트박스의 입력 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(ImeMode.Default),
        Category("IXVIVEX Framework"),
        Description("텍스트박스의 입력 속성을 가져오거나 저장합니다.")]
        public ImeMode ImeMode
        {
            // Kept in ViewState like Value, so a mode set in code survives postback.
            get
            {
                return ViewState["ImeMode"] == null ? ImeMode.Default : (ImeMode)ViewState["ImeMode"];
            }

            set
            {
                // The mode is stored before the alignment is derived from it; Integer and Decimal
                // force right alignment and every other mode resets it to Inherit, so a custom
                // HorizontalAlignment survives only if it is set after ImeMode.
                ViewState["ImeMode"] = value;

                switch (value)
                {
                    case ImeMode.Integer:
                        HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case ImeMode.Decimal:
                        HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    default:
                        HorizontalAlignment = HorizontalAlignment.Inherit;
                        break;
                }
            }
        }

        /// <summary>
        /// 입력하는 문자를 대/소문자로 자동으로 변경하는 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(LetterCase.Inherit),
        Category("IXVIVEX Framework"),
        Description("입력하는 문자를 대/소문자로 자동으로 변경하는 속성을 가져오거나 저장합니다.")]
        public LetterCase LetterCase { get; set; }

        /// <summary>
        /// 읽기전용 속성을 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false"),
        Category("IXVIVEX Framework"),
        Description("읽기전용 속성을 가져오거나 저장합니다.")]
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }

            set
            {
                // Turning ReadOnly off only restores the white background; the #666666 text color
                // and TabIndex 0 applied when it was turned on stay in place.
                if (value == false)
                {
                    this.BackColor = Color.FromName("White");
                }
                else
                {
                    this.BackColor = Color.FromName("#EAEAE9");
                    this.ForeColor = Color.FromName("#666666");
                    this.TabIndex = 0;
                }

                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// App_GlobalResources에서 찾아볼 리소스명을 가져오거나 저장합니다.
        /// ResourceName이 지정되면, 사용자가 지정한 Text 속성의 값을 기준으로 리소스에서 찾아서 대체합니다.
        /// 리소스가 존재하지 않거나, 해당 리소스 키가 존재하지 않을 경우에는 사용자가 입력한 Text가 출력됩니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("App_GlobalResources에서 찾아볼 리소스명을 가져오거나 저장합니다. ResourceName이 지정되면, 사용자가 지정한 Text 속성의 값을 기준으로 리소스에서 찾아서 대체합니다. 리소스가 존재하지 않거나, 해당 리소스 키가 존재하지 않을 경우에는 사용자가 입력한 Text가 출력됩니다.")]
        public string ResourceName { get; set; }

        /// <summary>
        /// DOT 이미지 출력 여부를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(typeof(bool), "false"),
        Category("IXVIVEX Framework"),
        Description("DOT 이미지 출력 여부를 가져오거나 저장합니다.")]
        public bool ShowDot { get; set; }

        /// <summary>
        /// Text 속성을 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("텍스트 속성을 가져오거나 저장합니다.")]
        public override string Text
        {
            get
            {
                string value = string.Empty;

                // In Integer and Decimal modes the getter removes every comma, e.g. a box holding
                // "1,234,567" reads as "1234567", while the setter stores its value unchanged;
                // every other mode returns base.Text as it is.
                switch (ImeMode)
                {
                    case ImeMode.Integer:
                        value = base.Text.Replace(",", "");
                        break;
                    case ImeMode.Decimal:
                        value = base.Text.Replace(",", "");
                        break;
                    default:
                        value = base.Text;
                        break;
                }

                return value;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// 기타 저장소인 Value를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("기타 저장소인 Value를 가져오거나 저장합니다.")]
        public object Value
        {
            // Value is a free slot kept in ViewState, so it comes back after postback only if its
            // type can be serialized into view state; it is never rendered.
            get { return ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }

        /// <summary>
        /// Button에서 체크할 유효성 검사그룹을 가져오거나 지정합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("Button에서 체크할 유효성 검사그룹을 가져오거나 지정합니다.")]
        public override string ValidationGroup
        {
            // A non-empty ValidationGroup is also written onto the input as a ValidationGroup
            // attribute at render time.
            get { return base.ValidationGroup; }

            set
            {
                base.ValidationGroup = value;
            }
        }

        /// <summary>
        /// 컨트롤의 넓이를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"),
        Description("컨트롤의 넓이를 가져오거나 저장합니다."),
        DefaultValue(typeof(Unit), "160px")]
        public override Unit Width { get; set; }

        protected override void CreateChildControls()
        {
            // Registers Common, then the TextBox script, then its stylesheet, in that order, into
            // the page head.
            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.Resources.Scripts.Common.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.TextBox.TextBox.min.js",
                ResourceType.JavaScript, false);

            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "IXVIVEX.Web.Controls.TextBox.TextBox.css",
                ResourceType.Css, false);

            // The TextBox resource strings are turned into JSON and assigned to a global
            // TextBoxMessage script variable, registered under the key "TextBoxMessage".
            string TextBoxMessage = "TextBoxMessage = ";
            TextBoxMessage += LanguageManager.GetResourceJsonKeyValue(global::IXVIVEX.International.TextBox.Resource.ResourceManager);

            ResourceHelper.RegisterClientScriptResourceInHead(this,
                "TextBoxMessage", TextBoxMessage,
                ResourceType.JavaScript, false);

            base.CreateChildControls();
        }

        /// <summary>
        /// 텍스트박스의 HTML을 렌더링합니다.
        /// </summary>
        /// <param name="writer">출력에 사용할 HtmlTextWriter입니다. 상속 클래스에서 이를 오버라이드함으로써 컨트롤 내용을 출력에 쓰는 데 사용되는 HtmlTextWriter를 수신합니다.</param> 
        public override void RenderControl(HtmlTextWriter writer)
        {
            // A hidden control writes nothing, as base.RenderControl would.
            if (!this.Visible) return;

            ClientScriptManager ClientScript = Page.ClientScript;
            string className = "bn_TextBox";
            string clientEvent = string.Empty;

            // The container span is written before any attribute is added; the attributes added
            // below wait on the writer until base.RenderControl opens the input tag, so they end
            // up on the input, not on the span.
            writer.Write("<span id=\"" + this.ClientID + "_Container\">");

            #region Supported Attrributes
            if (AutoTab)
            {
                writer.AddAttribute("AutoTab", "true");
            }

            // Example class list: CssClass "wide", Compulsory true and ImeMode Integer give
            // "bn_TextBox wide bn_TextBox_com r ime-disabled".
            if (this.CssClass != "")
            {
                className += string.Format(" {0}", this.CssClass);
            }

            if (Compulsory)
            {
                writer.AddAttribute("Compulsory", "true");
                className += " bn_TextBox_com";
            }

            if (ValidationGroup != "")
            {
                writer.AddAttribute("ValidationGroup", ValidationGroup);
            }
            #endregion

            #region Alignment
            // The default branch adds no letter; a newly built box holds Inherit from the
            // constructor and gets " i".
            switch (this.HorizontalAlignment)
            {
                case HorizontalAlignment.Inherit:
                    className += " i";
                    break;
                case HorizontalAlignment.Left:
                    className += " l";
                    break;
                case HorizontalAlignment.Center:
                    className += " c";
                    break;
                case HorizontalAlignment.Right:
                    className += " r";
                    break;
                default:
                    break;
            }
            #endregion

            #region ImeMode
            // Most restricting modes add ime-disabled, NonAlphabet adds ime-active, and ID and
            // Default add no IME class at all.
            switch (ImeMode)
            {
                case ImeMode.Alphabet:
                    className += " ime-disabled";
                    break;
                case ImeMode.NonAlphabet:
                    className += " ime-active";
                    break;
                case ImeMode.AlphaNumeric:
                    className += " ime-disabled";
                    break;
                case ImeMode.DashNumeric:
                    className += " ime-disabled";
                    break;
                case ImeMode.Integer:
                    className += " ime-disabled";
                    // Integer and Decimal also queue a MakeComma call on the input, which is
                    // selected by its ClientID.
                    clientEvent = "$(\"#" + this.ClientID + "\").MakeComma();";
                    break;
                case ImeMode.Decimal:
                    className += " ime-disabled";
                    clientEvent = "$(\"#" + this.ClientID + "\").MakeComma();";
                    break;
                case ImeMode.Date:
                    className += " ime-disabled";
                    clientEvent = "$(\"#" + this.ClientID + "\").MakeDate();";
                    // Date mode sets MaxLength to 10, the length of the 0000-00-00 format,
                    // replacing any MaxLength set before rendering.
                    MaxLength = 10;
                    break;
                case ImeMode.Email:
                    className += " ime-disabled";
                    break;
                case ImeMode.Default:
                    break;
                default:
                    break;
            }

            // A Validate call naming the mode is always appended, so for Date the script reads
            // $("#id").MakeDate();$("#id").Validate(ImeMode.Date); with id standing for ClientID.
            clientEvent += "$(\"#" + this.ClientID + "\")";
            clientEvent += ".Validate(ImeMode." + ImeMode.ToString() + ");";
            #endregion

            #region LetterCase
            switch (this.LetterCase)
            {
                case LetterCase.UpperCase:
                    className += " upper";
                    break;
                case LetterCase.LowerCase:
                    className += " lower";
                    break;
                case LetterCase.Inherit:
                    break;
                default:
                    break;
            }
            #endregion

            // With ResourceName set, the current Text serves as a key into that global resource
            // class; a match replaces Text before rendering, and no match leaves Text as entered.
            // In numeric modes the key is the comma-stripped text from the getter.
            if (!string.IsNullOrEmpty(ResourceName))
            {
                if (HttpContext.GetGlobalResourceObject(ResourceName, Text) != null)
                {
                    Text =
                        HttpContext
                        .GetGlobalResourceObject(ResourceName, Text)
                        .ToString();
                }
            }

            // The dot image is written directly into the span, ahead of the input.
            if (ShowDot)
            {
                writer.Write(
                    "<img src=\"" +
                    ClientScript.GetWebResourceUrl(
                    this.GetType(),
                    "IXVIVEX.Web.Controls.Resources.Images.icon_dot.gif") +
                    "\" class=\"bn_TextBox\" alt=\"DOT\"" + " " +
                    "style=\"width:3px;height:3px;\" />&nbsp;", 0, 1);
            }

            // Width is held by this class's own property, so it is copied onto base.Width here,
            // just before the base render writes the style.
            base.Width = Width;
            writer.AddAttribute("class", className);

            if (clientEvent != "")
            {
                // The startup script is keyed by ClientID, so each box registers its own script,
                // and only once per page.
                ClientScript.RegisterStartupScript(this.GetType(), this.ClientID, clientEvent, true);
            }

            // The base render writes the input tag with the pending attributes; the container span
            // is closed right after it.
            base.RenderControl(writer);
            writer.Write("</span>");
        }
    }
}
