/*
 * Extends the WinForms RichTextBox so that, while DelegateProperty is on, AppendText, Text,
 * Enabled, Focus and Visible pass their work to Invoker.SafeInvoke instead of running it directly.
 * The getters always read the base values. Text is a real override, so the routing holds through
 * any reference type. The other members are declared without override, which hides the base
 * members, so they route only when called through this type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using IXVIVEX.Windows.Controls;

namespace IXVIVEX.Windows.Controls
{
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
        private IContainer components;

        public RichTextBox()
        {
            InitializeComponent();
        }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty { get; set; }

        #region Overriden member functions.
        public void AppendText(string text)
        {
            if (DelegateProperty)
            {
                // The lambda captures text, so the text given here is what gets appended when the
                // delegate runs.
                Invoker.SafeInvoke(this, () => { base.AppendText(text); });
            }
            else
            {
                base.AppendText(text);
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (DelegateProperty)
                {
                    // Because Text overrides the virtual property, base-class code that sets Text
                    // also takes this path when DelegateProperty is on.
                    Invoker.SafeInvoke(this, () => { base.Text = value; });
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        public bool Enabled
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
        /// Returns void, unlike the base Focus, so callers do not learn whether focus was taken.
        /// </summary>
        public void Focus()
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

        public bool Visible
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
        #endregion

        /// <summary>
        /// Disposes the container made in InitializeComponent before the base releases the control
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
    }
}
