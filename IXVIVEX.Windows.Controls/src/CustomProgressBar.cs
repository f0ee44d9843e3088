/*
 * Draws a ProgressBar itself: the track comes from the visual-style renderer, and the fill is a
 * solid rectangle that is blue once Value reaches Maximum and green before that. Maximum, Minimum,
 * Step and Value are redeclared so that, when DelegateProperty is set, each write is marshaled
 * synchronously through SafeInvoke. Every paint also sizes the bar from ParentControlWidth. When
 * ShowStatusLabel is set, the bar is narrowed to make room for StatusLabel, and that label is
 * moved to the bar's right edge. The constructor applies the declared DefaultValue attributes, so
 * Size starts at 200 by 16.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    internal class CustomProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>
        /// 컨트롤의 크기를 설정하거나 가져옵니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("프로그레스바의 크기를 설정하거나 가져옵니다.")]
        [DefaultValue(typeof(Size), "200, 16")]
        public new Size Size
        {
            // Returns the last value stored through this setter, not the live base Size, so width
            // changes made later in OnPaint do not show here.
            get { return _size; }
            set { _size = value; base.Size = _size; }
        }

        #region Local Variables declaration.
        /// <summary>
        /// Font 인스턴스
        /// </summary>
        private Font _font = new Font("돋움", 7);

        /// <summary>
        /// Control Size
        /// </summary>
        private Size _size = new Size(200, 16);

        /// <summary>
        /// SolidBrush 인스턴스
        /// </summary>
        private SolidBrush brush;
        #endregion

        #region Public Properties

        /// <summary>
        /// Must be set whenever ShowStatusLabel is true, because OnPaint reads its Text and resizes
        /// and moves it.
        /// </summary>
        public Label StatusLabel { get; set; }
        /// <summary>
        /// OnPaint sets the bar's Width from this on every paint, so it must hold the full width
        /// shared by the bar and the label before the bar is shown.
        /// </summary>
        public int ParentControlWidth { get; set; }
        public bool ShowStatusLabel { get; set; }
        /// <summary>
        /// When true, the range and Value setters below marshal to the UI thread and wait for it;
        /// when false, they set the base directly on the calling thread.
        /// </summary>
        public bool DelegateProperty { get; set; }

        public new int Maximum
        {
            get { return base.Maximum; }
            set
            {
                if (DelegateProperty)
                {
                    // Invoke blocks until the change is applied, so a Value set next sees the new
                    // range. Before the handle exists it is set at once.
                    this.SafeInvoke(delegate
                    {
                        base.Maximum = value;
                    }, true);
                }
                else
                {
                    base.Maximum = value;
                }
            }
        }

        /// <summary>
        /// Synchronous like Maximum, so a Value set right after is checked against the new lower
        /// bound.
        /// </summary>
        public new int Minimum
        {
            get { return base.Minimum; }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Minimum = value;
                    }, true);
                }
                else
                {
                    base.Minimum = value;
                }
            }
        }

        public new int Step
        {
            get { return base.Step; }
            set
            {
                if (DelegateProperty)
                {
                    this.SafeInvoke(delegate
                    {
                        base.Step = value;
                    }, true);
                }
                else
                {
                    base.Step = value;
                }
            }
        }

        public new int Value
        {
            get { return base.Value; }
            set
            {
                // An out-of-range value throws from the base setter; through the synchronous
                // SafeInvoke the exception is raised again on the calling thread, and the catch
                // passes it on unchanged.
                try
                {
                    if (DelegateProperty)
                    {
                        this.SafeInvoke(delegate
                        {
                            base.Value = value;
                        }, true);
                    }
                    else
                    {
                        base.Value = value;
                    }
                }
                catch
                {
                    throw;
                }

            }
        }
        #endregion


        public CustomProgressBar()
        {
            // UserPaint sends all drawing to OnPaint; the loop then sets every property that
            // carries a DefaultValueAttribute, so Size is 200 by 16 at run time too.
            this.SetStyle(ControlStyles.UserPaint, true);

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                //Attribute가 없을 경우 예외 발생.(DefaultValueAttribute 존재 검사)
                DefaultValueAttribute attribute = ((property.Attributes[typeof(DefaultValueAttribute)]) as DefaultValueAttribute);

                if (attribute != null)
                {
                    property.SetValue(this, attribute.Value);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Full means exact equality with Maximum; any lower Value gets the green fill.
                if (this.Value == this.Maximum)
                {
                    this.ForeColor = Color.Blue;
                }
                else
                {
                    this.ForeColor = Color.FromArgb(0, 211, 40);
                }

                try
                {
                    // The brush is kept across paints and replaced only when the color changes,
                    // and the old one is disposed first, so switching colors does not pile up GDI
                    // objects.
                    if (brush == null || brush.Color != this.ForeColor)
                    {
                        if (brush != null)
                            brush.Dispose();
                        brush = new SolidBrush(this.ForeColor);
                    }

                    Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);

                    // Without visual styles no track is drawn, and only the fill appears.
                    if (ProgressBarRenderer.IsSupported)
                        ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);

                    // Fill width is the bar width scaled by (Value - Minimum)/(Maximum - Minimum),
                    // less 4 for the 2 px inset on each side. Example: width 200, Value 50,
                    // Minimum 0, Maximum 100 gives 96.
                    rec.Width = (Maximum == Minimum ? 0 : (int)(rec.Width * ((double)(Value - Minimum) / (Maximum - Minimum))) - 4);   //<------ 0 divide exception
                    // Height loses 4 for the same 2 px inset at top and bottom, so a 16 px bar
                    // gets a 12 px fill starting at (2, 2).
                    rec.Height = rec.Height - 4;
                    e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
                }
                catch
                {
                    throw;
                }

                if (this.ShowStatusLabel)
                {
                    SizeF sp = new SizeF();

                    sp = e.Graphics.MeasureString(this.StatusLabel.Text.ToString(), _font);

                    // The label width is the measured text width rounded to a whole pixel plus 8.
                    // A measured 41.6 gives 42 + 8 = 50, and with ParentControlWidth 300 the bar
                    // becomes 250 wide and the label sits at x 250.
                    int labelWidth = Convert.ToInt32(Math.Round(sp.Width).ToString()) + 8;

                    this.StatusLabel.Width = labelWidth;
                    this.Width = ParentControlWidth - labelWidth;
                    this.StatusLabel.Location = new Point(Width, 0);
                }
                else
                {
                    // Without the label, the bar takes the whole ParentControlWidth.
                    this.Width = ParentControlWidth;
                }
            }
            catch
            {
                throw;
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Releases the font and the cached brush created by this class; StatusLabel is not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _font.Dispose();
                if (brush != null)
                    brush.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
