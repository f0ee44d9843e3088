/*
 * Extends the WinForms check box so that, with DelegateProperty set, the Checked, Enabled and
 * Visible setters pass their assignment as a lambda to Invoker.SafeInvoke instead of setting the
 * base property; getters read the base property directly. A components container is made by the
 * constructor and disposed with the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIVEX.Windows.Controls
{
    /// <summary>
    /// Check box whose Checked, Enabled and Visible setters can go through Invoker.SafeInvoke.
    /// </summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        private IContainer components;

        public CheckBox()
        {
            InitializeComponent();
        }

        [DefaultValue(typeof(bool), "false")]
        [Category("IXVIVEX Framework")]
        [Description("Delegate callback을 통해서 각종 속성을 제어할 것인지 여부를 가져오거나 저장합니다.")]
        public bool DelegateProperty { get; set; }

        #region Overriden member functions.
        /// <summary>
        /// All three properties here are declared with new, so setting them through a
        /// System.Windows.Forms.CheckBox reference bypasses the DelegateProperty check.
        /// </summary>
        public new bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                if (DelegateProperty)
                {
                    // Any CheckedChanged event raised by the base setter is raised from inside
                    // this lambda, on whatever thread SafeInvoke runs it.
                    Invoker.SafeInvoke(this, () => { base.Checked = value; });
                }
                else
                {
                    base.Checked = value;
                }
            }
        }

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
        #endregion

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
