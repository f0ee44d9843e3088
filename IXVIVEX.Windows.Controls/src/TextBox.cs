/*
 * Extends the WinForms TextBox with numeric input modes, a watermark, a required-field mark,
 * Enter-to-Tab and optional routing of setters through Invoker.SafeInvoke. The ImeMode property
 * drives most of it. It sets the alignment, the KeyPress handler filters keys by it, the Text
 * setter and the Leave handler add thousands separators for Integer and Decimal, and the Text
 * getter strips the commas again. The watermark turns on UserPaint whenever Text is empty after
 * creation, a text change or a loss of focus. OnPaint then draws the watermark and the required
 * mark; otherwise the native control paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace IXVIVEX.Windows.Controls
{
    public class TextBox : System.Windows.Forms.TextBox
    {
        private Color _waterMarkColor = Color.Silver;
        private string _waterMarkText = string.Empty;

        /// <summary>
        /// True while the watermark shows; only EnableWaterMark sets it and only DisableWaterMark
        /// clears it.
        /// </summary>
        private bool waterMarkTextEnabled = false;
        /// <summary>
        /// Copy of the font, taken when the watermark turns on or when the font changes while it
        /// shows. DisableWaterMark assigns a fresh copy of it back to Font, and Dispose releases
        /// it.
        /// </summary>
        private Font oldFont;

        private IContainer components;

        public TextBox()
        {
            InitializeComponent();

            // InitializeComponent 이후 작업된 속성에 대해 DefaultValueAttribute 값으로 변경
            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this))
            {
                // Every property with the attribute is reset, including those below. For instance,
                // AutoTab becomes true and ImeMode becomes Default, which also sets TextAlign to
                // Left through the ImeMode setter.
                DefaultValueAttribute attr = (DefaultValueAttribute)prop.Attributes[typeof(DefaultValueAttribute)];

                if (attr != null)
                {
                    prop.SetValue(this, attr.Value);
                }
            }

            // With true it attaches the watermark handlers; with false it does nothing.
            JoinEvents(true);
            KeyPress += TextBox_KeyPress;
            Leave += TextBox_Leave;
        }

        /// <summary>
        /// Read by ProcessDialogKey. The auto-property starts false and becomes true through the
        /// constructor's default-value loop.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("엔터키를 입력하였을 때, 자동으로 다음 포커스로 이동할지 여부를 가져오거나 저장합니다.")]
        public bool AutoTab { get; set; }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("필수입력 아이콘 출력 여부를 가져오거나 저장합니다.")]
        public bool Compulsory { get; set; }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty { get; set; }

        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 활성화 여부를 가져오거나 저장합니다.")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (DelegateProperty)
                {
                    Invoker.SafeInvoke(this, () => { base.Enabled = value; });
                }
                else
                {
                    base.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Backs the ImeMode property below, which hides the base member; nothing here passes the
        /// value on to the base control.
        /// </summary>
        private ImeMode _imeMode;
        [DefaultValue(ImeMode.Default)]
        [Category("IXVIVEX Framework")]
        [Description("텍스트박스의 입력 속성을 가져오거나 저장합니다.")]
        public ImeMode ImeMode
        {
            set
            {
                _imeMode = value;

                // Integer and Decimal right-align; every other value, DashNumeric included,
                // left-aligns.
                switch (value)
                {
                    case ImeMode.Integer:
                        base.TextAlign = HorizontalAlignment.Right;
                        break;
                    case ImeMode.Decimal:
                        base.TextAlign = HorizontalAlignment.Right;
                        break;
                    default:
                        base.TextAlign = HorizontalAlignment.Left;
                        break;
                }
            }
            get
            {
                return _imeMode;

            }
        }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 읽기전용 여부를 가져오거나 저장합니다.")]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                if (DelegateProperty)
                {
                    Invoker.SafeInvoke(this, () => { base.ReadOnly = value; });
                }
                else
                {
                    base.ReadOnly = value;
                }
            }
        }

        #region Overriden member functions.
        public override string Text
        {
            get
            {
                string s = string.Empty;

                // Removing commas gives callers the bare number, so "1,234,567" reads back as
                // "1234567" while the box still shows the separators.
                switch (_imeMode)
                {
                    case ImeMode.Integer:
                        s = base.Text.Replace(",", "");
                        break;
                    case ImeMode.Decimal:
                        s = base.Text.Replace(",", "");
                        break;
                    default:
                        s = base.Text;
                        break;
                }

                return s;
            }
            set
            {
                string _strValue = string.Empty;

                // null and an empty string both store "".
                if (string.IsNullOrEmpty(value))
                {
                    _strValue = "";
                }
                else
                {
                    switch (_imeMode)
                    {
                        // Only the part before the first dot is kept, so "1234567.89" shows as
                        // "1,234,567". Convert.ToDecimal throws FormatException for a non-numeric or
                        // empty whole part.
                        case ImeMode.Integer:  // #,#
                            string[] strInt = value.Split('.');
                            _strValue = string.Format("{0:N0}", Convert.ToDecimal(strInt[0]));
                            break;
                        // The part after the first dot is appended as typed, and anything after a
                        // second dot is dropped, so "1234.5.6" shows as "1,234.5". {0:N0} uses the
                        // current culture's group separator, while the getter removes only commas.
                        case ImeMode.Decimal: // #,#.##
                            string[] strDeci = value.Split('.');
                            _strValue = string.Format("{0:N0}", Convert.ToDecimal(strDeci[0]));
                            if (strDeci.Length > 1)
                            {
                                _strValue += string.Format(".{0}", strDeci[1]);
                            }
                            break;
                        default:
                            _strValue = value;
                            break;
                    }
                }

                if (DelegateProperty)
                {
                    // Control.Invoke needs a window handle, so before the handle exists the value
                    // is assigned directly. This setter calls Invoke itself and does not use
                    // Invoker.SafeInvoke.
                    if (this.IsHandleCreated)
                        this.Invoke(new Action(() => { base.Text = _strValue; }));
                    else
                        base.Text = _strValue;
                }
                else
                {
                    base.Text = _strValue;
                }
            }
        }
        #endregion

        [DefaultValue(typeof(bool), "true")]
        [Category("IXVIVEX Framework")]
        [Description("컨트롤의 보이기 여부를 가져오거나 저장합니다.")]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (DelegateProperty)
                {
                    Invoker.SafeInvoke(this, () => { base.Visible = value; });
                }
                else
                {
                    base.Visible = value;
                }
            }
        }

        [Category("IXVIVEX Framework")]
        [Description("Button에서 체크할 유효성 검사그룹을 가져오거나 지정합니다.")]
        public string ValidationGroup { get; set; }

        #region WatermarkText
        [DefaultValue(typeof(Color), "Silver")]
        [Category("IXVIVEX Framework")]
        [Description("워터마크 텍스트의 색상을 가져오거나 저장합니다.")]
        public Color WaterMarkColor
        {
            get { return _waterMarkColor; }
            set
            {
                _waterMarkColor = value;
                this.Invalidate();
            }
        }

        [Category("IXVIVEX Framework")]
        [Description("워터마크 텍스트를 가져오거나 저장합니다.")]
        public string WaterMarkText
        {
            get { return _waterMarkText; }
            set
            {
                // Turns the four literal characters \r\n into Environment.NewLine. A null value is
                // not accepted because Replace is called on it.
                _waterMarkText = value.Replace(@"\r\n", Environment.NewLine);
                this.Invalidate();
            }
        }
        #endregion

        protected override void OnCreateControl()
        {
            // Runs after base creation, so the starting text decides whether the watermark shows
            // from the first paint. WaterMark_Toggle ignores both null arguments.
            base.OnCreateControl();
            WaterMark_Toggle(null, null);
        }

        /// <summary>
        /// Called only while UserPaint is on, which EnableWaterMark sets and DisableWaterMark
        /// clears, so the required mark is drawn only in watermark mode.
        /// </summary>
        protected override void OnPaint(PaintEventArgs args)
        {
            // Uses the current size, style and unit in another family; the font and the brush are
            // created and disposed on each paint.
            Font myNewFont = new Font("맑은 고딕", Font.Size, Font.Style, Font.Unit);
            SolidBrush brush = new SolidBrush(WaterMarkColor);
            Rectangle re = new Rectangle(new Point(0, 0), this.Size);

            // Draws the watermark text while the watermark is on and the current Text otherwise,
            // always in WaterMarkColor.
            args.Graphics.DrawString(waterMarkTextEnabled ? WaterMarkText : Text, myNewFont, brush, re);
            myNewFont.Dispose();
            brush.Dispose();

            // Paint handlers run after the text is drawn and before the required mark, so the mark
            // ends up on top.
            base.OnPaint(args);

            if (Compulsory)
            {
                // Loaded from the embedded resource on every paint and drawn at the top, 5 pixels
                // in from the right edge; for example, a 16-pixel-wide image in a 200-pixel box
                // lands at x = 179.
                Bitmap b = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("IXVIVEX.Windows.Controls.Resources.Images.required01.gif"));
                args.Graphics.DrawImage(b, new Point(this.Width - b.Width - 5, 0));
                b.Dispose();
            }
        }

        /// <summary>
        /// Hides the base Focus and returns void, so callers do not learn whether focus was taken.
        /// </summary>
        public new void Focus()
        {
            if (DelegateProperty)
            {
                Invoker.SafeInvoke(this, () => { base.Focus(); });
            }
            else
            {
                base.Focus();
            }
        }

        /// <summary>
        /// Setting Handled drops the typed character. Character code 8 is let through in every
        /// filtered mode, and other ImeMode values filter nothing. Char.IsNumber accepts any
        /// Unicode number character, not only 0 to 9.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (_imeMode)
            {
                case ImeMode.DashNumeric:
                    if (!(Char.IsNumber(e.KeyChar) == true || e.KeyChar == '-' || e.KeyChar == 8))
                    {
                        e.Handled = true;
                    }
                    break;
                case ImeMode.Integer:
                    if (!(Char.IsNumber(e.KeyChar) == true || e.KeyChar == 8))
                    {
                        e.Handled = true;
                    }
                    break;
                case ImeMode.Decimal:
                    if (!(Char.IsNumber(e.KeyChar) == true || e.KeyChar == '.' || e.KeyChar == 8))
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        void TextBox_Leave(object sender, EventArgs e)
        {
            string _strValue = string.Empty;

            // Text goes through the overridden getter, so commas are already gone before
            // reformatting: "1,234,56" is read as "123456" and shown as "123,456". A value that is
            // only whitespace becomes empty.
            if (Text.Trim() == "")
            {
                _strValue = "";
            }
            else
            {
                switch (_imeMode)
                {
                    // A whole part that decimal cannot read (empty before a dot, or past 28
                    // digits) is kept as typed.
                    case ImeMode.Integer:  // #,#
                        string[] strInt = Text.Split('.');
                        decimal _int;
                        _strValue = decimal.TryParse(strInt[0], out _int) ? string.Format("{0:N0}", _int) : strInt[0];
                        break;
                    case ImeMode.Decimal: // #,#.##
                        string[] strDeci = Text.Split('.');
                        decimal _deci;
                        _strValue = decimal.TryParse(strDeci[0], out _deci) ? string.Format("{0:N0}", _deci) : strDeci[0];
                        if (strDeci.Length > 1)
                        {
                            _strValue += string.Format(".{0}", strDeci[1]);
                        }
                        break;
                    default:
                        _strValue = Text;
                        break;
                }
            }

            // Sets base.Text, because the text is already formatted and the overridden
            // setter would format it again.
            if (DelegateProperty)
            {
                Invoker.SafeInvoke(this, () => { base.Text = _strValue; });
            }
            else
            {
                base.Text = _strValue;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Enter matches; Shift+Enter carries modifier bits and goes to the base
            // unchanged.
            if (keyData == Keys.Enter)
            {
                if (this.Multiline == false && AutoTab == true)
                    return base.ProcessDialogKey(Keys.Tab);
                else
                    return base.ProcessDialogKey(keyData);
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
        #region Private member functions
        private void JoinEvents(bool join)
        {
            if (join)
            {
                // Both a text change and a loss of focus recheck whether the watermark should
                // show.
                TextChanged += WaterMark_Toggle;
                LostFocus += WaterMark_Toggle;
                FontChanged += WaterMark_FontChanged;
            }
        }

        private void WaterMark_Toggle(object sender, EventArgs args)
        {
            // Uses the overridden getter; removing commas never turns a non-empty text into an
            // empty one, so the check is unaffected.
            if (Text.Length <= 0)
                EnableWaterMark();
            else
                DisableWaterMark();
        }

        private void EnableWaterMark()
        {
            // Keeps a copy of the current font so DisableWaterMark can restore it.
            oldFont = new Font(Font.FontFamily, Font.Size, Font.Style, Font.Unit);
            // With UserPaint on, the control calls OnPaint, and that is where the watermark is
            // drawn.
            SetStyle(ControlStyles.UserPaint, true);
            waterMarkTextEnabled = true;
            // Refresh repaints at once, so the watermark appears without waiting for the next
            // invalidation.
            Refresh();
        }

        private void DisableWaterMark()
        {
            // Cleared first so that the Font assignment below, which raises FontChanged, does not
            // make WaterMark_FontChanged take another copy.
            waterMarkTextEnabled = false;
            SetStyle(ControlStyles.UserPaint, false);
            if (oldFont != null)
            {
                Font = new Font(oldFont.FontFamily, oldFont.Size, oldFont.Style, oldFont.Unit);
            }
        }

        private void WaterMark_FontChanged(object sender, EventArgs args)
        {
            // A font change while the watermark shows updates the saved copy, so turning the
            // watermark off restores the new font and not the earlier one.
            if (waterMarkTextEnabled)
            {
                oldFont = new Font(Font.FontFamily, Font.Size, Font.Style, Font.Unit);
                Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the most recently saved copy is still held, and that is the one disposed here.
            if (disposing && oldFont != null)
                oldFont.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
